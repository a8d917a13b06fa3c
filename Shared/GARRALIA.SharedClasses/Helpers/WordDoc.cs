using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>
    /// A Word document made from a .docx template: placeholders replaced, text put at bookmarks,
    /// then saved. Works on the package itself (word/document.xml), so no Word is needed.
    /// Placeholders must sit in one run of the template.
    /// </summary>
    public class WordDoc
    {
        private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        private byte[] m_template;
        private XDocument m_document;
        private bool m_protect;
        private string m_savedPath;

        public void CreateNew(string templatePath)
        {
            m_template = File.ReadAllBytes(templatePath);
            using (ZipArchive zip = new ZipArchive(new MemoryStream(m_template), ZipArchiveMode.Read))
            using (Stream s = zip.GetEntry("word/document.xml").Open())
            {
                m_document = XDocument.Load(s);
            }
        }

        public void FindAndReplace(object findText, object replaceText)
        {
            string find = Convert.ToString(findText);
            string replace = Convert.ToString(replaceText) ?? string.Empty;
            foreach (XElement t in m_document.Descendants(W + "t").Where(e => e.Value.Contains(find)).ToList())
            {
                t.Value = t.Value.Replace(find, replace);
                t.SetAttributeValue(XNamespace.Xml + "space", "preserve");
            }
        }

        public void SetBookmarkText(string bookmark, string text)
        {
            SetBookmarkText(bookmark, null, text, null);
        }

        public void SetBookmarkText(string bookmark, string text, string style)
        {
            SetBookmarkText(bookmark, null, text, style);
        }

        /// <summary>Puts the text after the bookmark start (in the paragraph's style when given).</summary>
        public void SetBookmarkText(string bookmarkStart, string bookmarkEnd, string text, string style)
        {
            XElement start = m_document.Descendants(W + "bookmarkStart").FirstOrDefault(b => (string)b.Attribute(W + "name") == bookmarkStart);
            if (start == null)
                return;
            XElement run = new XElement(W + "r");
            if (!string.IsNullOrEmpty(style))
                run.Add(new XElement(W + "rPr", new XElement(W + "rStyle", new XAttribute(W + "val", style))));
            run.Add(new XElement(W + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), text ?? string.Empty));
            start.AddAfterSelf(run);
        }

        /// <summary>Marks the bookmark with the picture's file name (pictures are not embedded).</summary>
        public void SetBookmarkPicture(string bookmark, string pictureFile)
        {
            SetBookmarkText(bookmark, "[" + Path.GetFileName(pictureFile) + "]");
        }

        public void RemoveBookmarks()
        {
            m_document.Descendants(W + "bookmarkStart").Remove();
            m_document.Descendants(W + "bookmarkEnd").Remove();
        }

        public void SetLanguage()
        {
        }

        /// <summary>Saved documents are marked read-only for Word (the password is not kept).</summary>
        public void ProtectDocument(string password)
        {
            m_protect = true;
        }

        public void SaveAs(string path)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.Write(m_template, 0, m_template.Length);
                using (ZipArchive zip = new ZipArchive(ms, ZipArchiveMode.Update, true))
                {
                    zip.GetEntry("word/document.xml").Delete();
                    using (Stream s = zip.CreateEntry("word/document.xml").Open())
                        m_document.Save(s);
                    if (m_protect)
                    {
                        ZipArchiveEntry settings = zip.GetEntry("word/settings.xml");
                        XDocument xs = null;
                        if (settings != null)
                        {
                            using (Stream s = settings.Open()) xs = XDocument.Load(s);
                            settings.Delete();
                            xs.Root.Add(new XElement(W + "documentProtection", new XAttribute(W + "edit", "readOnly"), new XAttribute(W + "enforcement", "1")));
                            using (Stream s = zip.CreateEntry("word/settings.xml").Open()) xs.Save(s);
                        }
                    }
                }
                File.WriteAllBytes(path, ms.ToArray());
            }
            m_savedPath = path;
        }

        /// <summary>Sends the saved document to the printer with the system's lp, where there is one.</summary>
        public void Print(string printer)
        {
            if (m_savedPath == null)
                return;
            try
            {
                System.Diagnostics.Process.Start("lp", (string.IsNullOrEmpty(printer) ? "" : "-d \"" + printer + "\" ") + "\"" + m_savedPath + "\"");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Word is not run here: the document stays saved on disk.</summary>
        public void SetWordVisible(bool visible)
        {
        }

        public void CloseDocument()
        {
            m_document = null;
        }

        public void QuitDoc()
        {
            m_document = null;
        }
    }
}
