/*
 * Extension helpers for StringBuilder text, command-line style argument arrays and id strings. The
 * StringBuilder methods search and slice by direct character indexing, so no intermediate string
 * is built. The argument helpers treat element 0 as the command name and match options by exact,
 * case-sensitive equality.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace MidaTro
{
    public static  class CommonExtensions
    {//stringbuilder
        /// <summary>
        /// The requested length is clamped to the end of the text. For "abcdef", Substring(4, 5)
        /// copies 2 characters and returns "ef"; a Start equal to the length returns "". A negative
        /// Start makes CopyTo throw ArgumentOutOfRangeException.
        /// </summary>
        public static string Substring(this StringBuilder Sb, int Start, int len)
        {
            if (Start > Sb.Length || len <= 0) return "";
            else
            {
                if (Start + len > Sb.Length)
                {
                    char[] ch = new char[Sb.Length - Start];
                    Sb.CopyTo(Start, ch, 0, ch.Length);
                    return new string(ch);
                }
                else
                {
                    char[] ch = new char[len];
                    Sb.CopyTo(Start, ch, 0, ch.Length);
                    return new string(ch);
                }
            }
        }

        /// <summary>
        /// A naive ordinal scan costing up to length × key length comparisons. For "abab",
        /// IndexOf("ab") returns 0. A null or empty key returns -1 rather than 0.
        /// </summary>
        public static int IndexOf(this StringBuilder Sb, string value)
        {
            if (string.IsNullOrEmpty(value)) return -1;
            int key_len = value.Length;
            if(key_len>0&&Sb.Length>=key_len)
            {
                for(int index=0;index<=Sb.Length-key_len;index++)
                {
                    bool isequal = true;
                    for (int s = 0; s < key_len; s++)
                    {
                        if (Sb[index + s] != value[s])
                        {
                            isequal = false;
                            break;
                        }
                    }
                    if(isequal)
                    {
                        return index;
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Scans backwards from the last position where the key still fits, so for "abab",
        /// LastIndexOf("ab") returns 2.
        /// </summary>
        public static int LastIndexOf(this StringBuilder Sb, string value)
        {
            if (string.IsNullOrEmpty(value)) return -1;
            int key_len = value.Length;
            if (key_len > 0 && Sb.Length >= key_len)
            {
                for (int index = Sb.Length- key_len; index >= 0; index--)
                {
                    bool isequal = true;
                    for (int s = 0; s < key_len; s++)
                    {
                        if (Sb[index + s] != value[s])
                        {
                            isequal = false;
                            break;
                        }
                    }
                    if (isequal)
                    {
                        return index;
                    }
                }
            }
            return -1;
        }


        /// <summary>
        /// Unlike GetOpt, this also matches at index 0.
        /// </summary>
        public static bool ContainOpt(this string[] args, string opt)
        {
            if (args.Length == 0) return false;
            else
            {
                for (int i = 0; i < args.Length; i++)
                {
                    if (args[i] == opt)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Only indices 1 through Length-2 are checked, so an option that is the command name or
        /// the last element, with no value after it, is not matched. For {"cmd", "--user", "bob"},
        /// GetOpt("--user") returns "bob".
        /// </summary>
        public static string GetOpt(this string[] args, string opt)
        {
            if (args.Length <= 1) return "";
            else
            {
                for (int i = 1; i < args.Length - 1; i++)
                {
                    if (args[i] == opt)
                    {
                        return args[i + 1];
                    }
                }
                return "";
            }
        }

        /// <summary>
        /// Returns the index of the value that follows the option, which is 2 in the GetOpt
        /// example, or -1.
        /// </summary>
        public static int GetOptIndex(this string[] args, string opt)
        {
            if (args.Length <= 1) return -1;
            else
            {
                for (int i = 1; i < args.Length - 1; i++)
                {
                    if (args[i] == opt)
                    {
                        return i+1;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// 判断是否为全零ID
        /// </summary>
        public static bool IsZeroId(this string IdStr)
        {
            // Any other character returns false at once; a string with no characters passes the
            // loop and returns true.
            for (int i = 0; i < IdStr.Length; i++)
            {
                if (IdStr[i] != '0' && IdStr[i] != '-')
                {
                    return false;
                }
            }
            return true;
        }
    }
}
