/*
 * Loads a firmware image for a BLE module into flash-page buffers and works out which pages it
 * touches. SetFile chooses a path by file extension. .brz and .bru images are read as rows of 256
 * hex-encoded bytes and checked against a 16-bit CRC in their header. Other files are parsed as
 * Intel HEX records through Analyze and ParseLine, optionally after a one-line '*' header naming
 * the module. Each path first calls setTarget, which fixes the flash geometry and refills every
 * page with 0xFF, then marks each page holding a non-0xFF byte as targeted and folds those bytes
 * into per-page and whole-image CRCs, after which CheckForConflicts, SetPageLock, SetPageStatus
 * and Reset track page state.
 */
using System;
using System.IO;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
namespace nBlue_Programmer
{
    public class HexFileParser
    {
        /// <summary>
        /// Upper address bits from the last Extended Linear Address record; ParseLine adds them to
        /// each data record's 16-bit address, and Analyze zeroes them before every pass.
        /// </summary>
        uint baseAddr = 0;

        /// <summary>
        /// Taken from the second byte of a '*' header line; SetFile sets it back to 1 for each new
        /// file before reading.
        /// </summary>
        uint brxHexFileCount = 1;

        /// <summary>
        /// One entry per flash page, indexed by absolute page number (address / TargetPageSize),
        /// allocated and filled with 0xFF by setTarget.
        /// </summary>
        PageStruct[] pages;

        /// <summary>
        /// CRC over every non-0xFF byte of the image in page order: reflected CRC-16, polynomial
        /// 0xA001, starting at 0xFFFF; for .brz/.bru files it must equal the value stored in the
        /// header.
        /// </summary>
        public ushort crc = 0xFFFF;

        public String FilePath { get; private set; }
        public UInt32 FirstPage { get; private set; }
        public UInt32 LastPage { get; private set; }
        public UInt32 PageCount { get; private set; }
        public Module Target { get; private set; }
        public UInt32 TargetPageCount { get; private set; }
        public UInt32 TargetAppPageOffset { get; private set; }
        public UInt32 TargetPageSize { get; private set; }
        public UInt32 TargetPageSizeDiv256 { get; private set; }
        public UInt32 TargetFlashSize { get; private set; }
        public UInt32 TargetAppAddrOffset { get; private set; }
        public UInt32 TargetIeeeAddr { get; private set; }
        public UInt32 TargetFlashOkAddr { get; private set; }
        public UInt32 TargetFlashStartPage { get; private set; }
        /// <summary>
        /// Set when an Intel HEX record checksum fails or a .brz/.bru image CRC does not match;
        /// SetFile clears it before reading.
        /// </summary>
        public bool FileCrcError { get; private set; }

        public HexFileParser()
        {
        }

        /// <summary>
        /// Returns every targeted page to Targeted, for example after SetPageStatus changed it, but
        /// leaves pages that CheckForConflicts marked Conflicted as they are.
        /// </summary>
        public void Reset()
        {
            for (int p = 0; p < TargetPageCount; p++)
            {
                if (pages[p].targeted&&pages[p].status!=PageStatus.Conflicted)
                {
                    pages[p].status = PageStatus.Targeted;
                }
            }
        }

        /// <summary>
        /// PageStruct is a value type (array elements are filled field by field without
        /// construction), so this returns a copy; editing its fields does not reach the array,
        /// although its data array is the same buffer.
        /// </summary>
        public PageStruct Page( int num )
        {
            return pages[num];
        }

        /// <summary>
        /// Writes into the stored entry rather than a copy; a page that is both locked and targeted
        /// becomes Conflicted in CheckForConflicts.
        /// </summary>
        public void SetPageLock( int num, bool locked )
        {
            pages[num].locked = locked;
        }

        public void SetPageStatus( int num, PageStatus status )
        {
            pages[num].status = status;
        }

        /// <summary>
        /// Sets the flash geometry for the module and rebuilds all page buffers, discarding any
        /// earlier image; a module with no case below leaves the geometry properties at whatever
        /// values they held.
        /// </summary>
        void setTarget(Module module)
        {
            Target = module;
            switch (Target)
            {
                case Module.S2:
                case Module.PAN1720:
                case Module.PAN1721:
                    TargetPageSize = 2048;
                    TargetPageSizeDiv256 = 2048 / 256;
                    TargetFlashSize = 0x40000;
                    TargetAppAddrOffset = 0x0000;

                    TargetIeeeAddr = 0x3FFEA;
                    TargetFlashOkAddr = 6144;

                    TargetFlashStartPage = 3;
                    break;

                // D2 addresses start past an application offset of 0x5C00, so its page count
                // covers offset plus flash: (0x40000 + 0x5C00) / 512 = 558, and the application
                // begins at page 0x5C00 / 512 = 46.
                case Module.D2:
                    TargetPageSize = 512;
                    TargetPageSizeDiv256 = 512 / 256;
                    TargetFlashSize = 0x40000;
                    TargetAppAddrOffset = 0x5c00;

                    TargetIeeeAddr = 0x17EA;
                    TargetFlashOkAddr = 23552;

                    TargetFlashStartPage = 46;
                    break;

                case Module.SS1BLE:
                    TargetPageSize = 1024;
                    TargetPageSizeDiv256 = 1024 / 256;
                    TargetFlashSize = 0x20000;
                    TargetAppAddrOffset = 0x0000;

                    TargetIeeeAddr = 0x0000;
                    TargetFlashOkAddr = 8192;

                    TargetFlashStartPage = 8;
                    break;

                case Module.EB:
                    TargetPageSize = 1024;
                    TargetPageSizeDiv256 = 1024 / 256;
                    TargetFlashSize = 0x20000;
                    TargetAppAddrOffset = 0x0000;

                    TargetIeeeAddr = 0x0000;
                    TargetFlashOkAddr = 8192;

                    TargetFlashStartPage = 8;
                    break;

                 case Module.S3:
                    TargetPageSize = 2048;
                    TargetPageSizeDiv256 = 2048 / 256;
                    TargetFlashSize = 0x40000;
                    TargetAppAddrOffset = 0x0000;
                    TargetIeeeAddr = 0x3FFEA;
                    TargetFlashOkAddr = 6144;
                    TargetFlashStartPage = 3;
                    break;
            }

            // Example: S2 gives (0x40000 + 0) / 2048 = 128 pages; SS1BLE gives 0x20000 / 1024 =
            // 128.
            TargetPageCount = (TargetFlashSize + TargetAppAddrOffset) / TargetPageSize;
            TargetAppPageOffset = TargetAppAddrOffset / TargetPageSize;

            // 558 entries cover every module listed above; the largest count is D2's 558, and the
            // others have 128.
            pages = new PageStruct[558];

            for (int ii = 0; ii < 558; ii++)
            {
                pages[ii].targeted = false;
                pages[ii].status = PageStatus.Empty;
                pages[ii].crc = 0xFFFF;
                // 0xFF is the value of erased flash; the targeting and CRC passes skip 0xFF bytes,
                // so untouched bytes count as empty.
                pages[ii].data = new byte[TargetPageSize];

                for (int j = 0; j < TargetPageSize; j++)
                {
                    pages[ii].data[j] = 0xFF;
                }
            }
        }

        //
        // Recieves the full path of the File to read and sets the parser object accordingly
        //
        public Boolean SetFile(string filePath, bool brxSkip, Module module)
        {
            // Returns true only for a .brz/.bru image whose computed CRC matches its header, or
            // for a hex file that Analyze accepts.
            if (File.Exists(filePath))
            {
                UInt32 brxImageTypeInt = 0;
                // Reset objects memebers
                FileCrcError = false;
                // Set new File
                FilePath = filePath;
                // Open HEX file
                StreamReader sr = new StreamReader(FilePath);

                brxHexFileCount = 1;

                if (FilePath.EndsWith(".brz") || FilePath.EndsWith(".bru"))
                {
                    if (FilePath.EndsWith(".brz"))
                    {
                        String FileLine = sr.ReadLine();
                        setTarget(Module.S2);
                        // The header CRC sits at characters 8–11, low byte first, so swapping the
                        // pairs gives the value: "34" at 8 and "12" at 10 yield 0x1234. A .brz
                        // file is always loaded as S2, and its data rows follow directly.
                        brxImageTypeInt = Convert.ToUInt16(FileLine.Substring(10, 2) + FileLine.Substring(8, 2), 16);
                    }
                    else if (FilePath.EndsWith(".bru"))
                    {
                        String FileLine = sr.ReadLine();
                        // Walks header lines that begin with '#' looking for "#HDR_V2", and stops
                        // early when the next line does not start with '#'.
                        while (!FileLine.StartsWith("#HDR_V2"))
                        {
                            if (sr.Peek() != '#')
                            { break; }
                            FileLine = sr.ReadLine();
                        }
                        if (FileLine.StartsWith("#HDR_V2"))
                        {
                            // The module number is at characters 16–19 and the CRC at 20–23, each
                            // low byte first; the module number is cast directly to Module.
                            setTarget((Module)Convert.ToUInt16(FileLine.Substring(18, 2) + FileLine.Substring(16, 2), 16));
                            brxImageTypeInt = Convert.ToUInt16(FileLine.Substring(22, 2) + FileLine.Substring(20, 2), 16);
                        }
                        else
                        {
                            setTarget(Module.S2);
                        }

                        // Image rows begin on the line after the "#IMAGE" marker.
                        while (!FileLine.StartsWith("#IMAGE"))
                        {
                            FileLine = sr.ReadLine();
                        }
                    }

                    // Each row holds 256 bytes, and TargetPageSizeDiv256 rows fill one page,
                    // starting at TargetFlashStartPage and stopping at end of stream; for S2 that
                    // is 8 rows per 2048-byte page from page 3.
                    for (UInt32 p = TargetFlashStartPage; p < 558; p++)
                    {
                        if (sr.EndOfStream) { break; }
                        // Read into buffers
                        for (UInt32 i = 0; i < TargetPageSizeDiv256; i++)
                        {
                            if (sr.EndOfStream) { break; }

                            string rawStringHex = sr.ReadLine();

                            SoapHexBinary hexLine = SoapHexBinary.Parse(rawStringHex);

                            // Always copies 256 bytes into the row's slot, so each row must decode
                            // to at least 256 bytes.
                            Array.Copy(hexLine.Value, 0, pages[p].data, (i * 256), 256);

                        }
                    }

                    sr.Close();

                    // Same targeting and CRC pass as Analyze, except that scanning starts at
                    // TargetFlashStartPage rather than page 0.
                    crc = 0xFFFF;
                    this.PageCount = 0;

                    // 0xFFFFFFFF means no targeted page has been found yet, so the first targeted
                    // page also sets FirstPage.
                    this.LastPage = 0xFFFFFFFF;
                    UInt32 pageNum;
                    for (pageNum = TargetFlashStartPage; pageNum < TargetPageCount; pageNum++)
                    {
                        UInt32 byteNum;
                        for (byteNum = 0; byteNum < TargetPageSize; byteNum++)
                        {

                            ushort data = pages[pageNum].data[byteNum];

                            if (data != 0xFF)
                            {
                                pages[pageNum].targeted = true;
                                // One reflected CRC-16 step: XOR the byte in, then shift right
                                // eight times, XORing 0xA001 whenever the bit shifted out was 1.
                                pages[pageNum].crc = (ushort)(pages[pageNum].crc ^ data);
                                for (int j = 0; j < 8; j++)
                                {
                                    if ((pages[pageNum].crc & 0x0001) != 0)
                                    {
                                        pages[pageNum].crc = (ushort)(pages[pageNum].crc >> 1);
                                        pages[pageNum].crc = (ushort)(pages[pageNum].crc ^ 0xA001);
                                    }
                                    else { pages[pageNum].crc = (ushort)(pages[pageNum].crc >> 1); }
                                }

                                // The same step runs on the whole-image CRC, which thereby covers
                                // the non-0xFF bytes of all pages in order.
                                crc = (ushort)(crc ^ data);
                                for (int j = 0; j < 8; j++)
                                {
                                    if ((crc & 0x0001) != 0)
                                    {
                                        crc = (ushort)(crc >> 1);
                                        crc = (ushort)(crc ^ 0xA001);
                                    }
                                    else { crc = (ushort)(crc >> 1); }
                                }
                            }
                        }

                        if (pages[pageNum].targeted == true)
                        {
                            pages[pageNum].status = PageStatus.Targeted;
                            if (this.LastPage == 0xFFFFFFFF)
                            {
                                this.FirstPage = pageNum;
                            }
                            this.LastPage = pageNum;
                            this.PageCount++;
                        }
                    }

                    // A mismatch sets FileCrcError and returns false without clearing FilePath.
                    if (brxImageTypeInt == crc)
                    {
                        return true;
                    }
                    else
                    {
                        FileCrcError = true;
                        return false;
                    }
                }
                else
                {
                    String FileLine = sr.ReadLine();
                    sr.Close();
                    // A five-character line starting with '*' is a header: characters 1–2 give the
                    // module number in hex and 3–4 give brxHexFileCount; otherwise the caller's
                    // module is used, and Analyze reparses from the first line.
                    if (FileLine.Length == 5 && FileLine.StartsWith("*"))
                    {
                        setTarget((Module)Convert.ToByte(FileLine.Substring(1, 2), 16));
                        this.brxHexFileCount = Convert.ToByte(FileLine.Substring(3, 2), 16);
                    }
                    else
                    {
                        setTarget(module);
                    }

                    if (this.Analyze(brxSkip))
                    {
                        return true;
                    }
                }
            }

            // Reached for a missing file or when Analyze rejects a hex file.
            FilePath = "";
            return false;

        }

        /// <summary>
        /// Marks every page that is both targeted and locked as Conflicted and returns whether any
        /// page was; Reset does not undo these marks.
        /// </summary>
        public Boolean CheckForConflicts()
        {

            Boolean hasConflict = false;

            for (UInt32 i = 0; i < TargetPageCount; i++)
            {
                if (this.pages[i].targeted == true)
                {
                    if (this.pages[i].locked == true)
                    {
                        this.pages[i].status = PageStatus.Conflicted;
                        hasConflict = true;
                    }
                }
            }

            return hasConflict;
        }

        /// <summary>
        /// Reads Intel HEX records (":LLAAAATT&lt;data&gt;CC") and returns the next record that is
        /// not an Extended Linear Address, copying data records into the page buffers on the way;
        /// returns EndOfFile once the stream is exhausted.
        /// </summary>
        public HexRecordStruct ParseLine(StreamReader sr)
        {

            string hexLine = "";
            byte crc;
            HexRecordStruct returnStruct = new HexRecordStruct();

            do
            {
                if (sr.EndOfStream)
                {
                    returnStruct.type = recordType.EndOfFile;
                }
                else
                {
                    hexLine = sr.ReadLine();
                    byte crcData = 0;
                    // Takes the hex between ':' and the checksum. The sum of these bytes, negated
                    // in two's complement, must equal the checksum: ":0100000041BE" sums 0x01 +
                    // 0x41 = 0x42, and (0x42 ^ 0xFF) + 1 = 0xBE.
                    string hexData = hexLine.Substring(1, hexLine.Length - 3);
                    crc = Convert.ToByte(hexLine.Substring(hexLine.Length - 2), 16);

                    for (int i = 0; i < hexData.Length; i += 2)
                    {
                        crcData = (byte)(crcData + Convert.ToByte(hexData.Substring(i, 2), 16));
                    }

                    crcData = (byte)(crcData ^ 0xff);
                    crcData += 1;

                    // A mismatch only sets FileCrcError, which Analyze checks after each call;
                    // this one exact record text never sets it.
                    if ((crcData != crc)& (hexLine != ":10180000FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF0"))
                    {
                        FileCrcError = true;
                    }

                    // A line under 11 characters or without a leading ':' becomes Invalid, which
                    // ends Analyze's loop with a false result.
                    if ((hexLine[0] != ':') || (hexLine.Length < 11))
                    {
                        returnStruct.type = recordType.Invalid;
                    }
                    else
                    {
                        // The type byte at characters 7–8 is cast straight to recordType.
                        returnStruct.type = (recordType)Convert.ToByte(hexLine.Substring(7, 2), 16);
                    }

                    switch (returnStruct.type)
                    {
                        case recordType.Data:
                            returnStruct.len = Convert.ToByte(hexLine.Substring(1, 2), 16);
                            returnStruct.addr = Convert.ToUInt32(hexLine.Substring(3, 4), 16);
                            // Example: a base of 0x00010000 from an earlier extended record and an
                            // address field of 0x0800 give 0x00010800.
                            returnStruct.addr = returnStruct.addr + this.baseAddr;
                            // Example with 2048-byte pages: address 0x0FF8 falls in page 1 at
                            // offset 2040.
                            returnStruct.page = returnStruct.addr / TargetPageSize;
                            returnStruct.pageAddr = returnStruct.addr % TargetPageSize;

                            SoapHexBinary hexDataBinary = SoapHexBinary.Parse(hexLine.Substring(9, (hexLine.Length - 11)));

                            returnStruct.data = hexDataBinary.Value;

                            // A record starting exactly at the application offset has its first
                            // four bytes forced to 0xFF before copying, so they never reach the
                            // page buffer; such a record must hold at least four bytes.
                            if (returnStruct.addr == TargetAppAddrOffset)
                            {
                                for (int i = 0; i < 4; i++)
                                {
                                    if (returnStruct.data[i] != 0xFF)
                                    {
                                        returnStruct.data[i] = 0xFF;
                                    }
                                }
                            }
                            // A record running past the page end is split: at offset 2040 with 16
                            // bytes, extra is 8, so 8 bytes fill the end of this page and 8 start
                            // the next.
                            if (returnStruct.pageAddr + returnStruct.len > TargetPageSize)
                            {
                                uint extra = returnStruct.pageAddr + returnStruct.len - TargetPageSize;

                                Array.Copy(returnStruct.data, 0, pages[returnStruct.page].data, returnStruct.pageAddr,
                                    returnStruct.len - extra);
                                Array.Copy(returnStruct.data, returnStruct.len-extra, pages[returnStruct.page+1].data, 0, extra);
                            }
                            else
                            {
                                Array.Copy(returnStruct.data, 0, pages[returnStruct.page].data, returnStruct.pageAddr, returnStruct.len);
                            }

                            byte temp;
                            // The record is empty when every data byte is 0xFF; a zero-length
                            // record also counts as empty.
                            for (temp=0;temp < returnStruct.len;temp++)
                            {
                                if (returnStruct.data[temp] != 0xFF) { break; }
                            }
                            if (temp==returnStruct.len)
                            {
                                returnStruct.empty = true;
                            }
                            else
                            {
                                returnStruct.empty = false;
                            }

                            break;

                        case recordType.EndOfFile:
                            sr.Close();
                            break;

                        case recordType.Invalid:
                            sr.Close();
                            break;

                        case recordType.ExtendedLinearAddress:
                            // Appending "0000" shifts the 16-bit field into the upper half, so
                            // "0001" becomes 0x00010000; the loop then reads another line, and
                            // callers never receive this record type.
                            this.baseAddr = Convert.ToUInt32(hexLine.Substring(9, (hexLine.Length - 11)) + "0000", 16);
                            break;
                    }
                }
            } while ((returnStruct.type == recordType.ExtendedLinearAddress));

            return returnStruct;
        }

        /// <summary>
        /// Reads lines until one has record type EndOfFile, passing over the first image so that
        /// parsing resumes after its end record; the stream must contain such a record.
        /// </summary>
        public void SkipToBrxIndex(StreamReader sr)
        {
            string hexLine = "";
            HexRecordStruct returnStruct = new HexRecordStruct();

            do
            {
                hexLine = sr.ReadLine();
                returnStruct.type = (recordType)Convert.ToByte(hexLine.Substring(7, 2), 16);
            } while (returnStruct.type != recordType.EndOfFile);
        }

        /// <summary>
        /// Parses the hex file into the page buffers, then marks pages and computes CRCs as the
        /// .brz/.bru path does; it relies on setTarget having just refilled the buffers and page
        /// CRCs, which SetFile does first.
        /// </summary>
        public Boolean Analyze(bool skip)
        {
            this.baseAddr = 0;
            this.PageCount = 0;
            this.LastPage = 0xFFFFFFFF;
            this.crc = 0xFFFF;
            HexRecordStruct hexLine = new HexRecordStruct();

            ushort data;
            StreamReader sr = new StreamReader(FilePath);

            // For .brx files the first line is the '*' header that SetFile has already read.
            if (FilePath.EndsWith(".brx"))
            {
                string temp;
                temp = sr.ReadLine();
            }

            // With skip set, the first image in the file is passed over and the image after its
            // end record is loaded.
            if (skip)
            {
                SkipToBrxIndex(sr);
            }

            do
            {

                hexLine = ParseLine(sr);

                // ParseLine sets FileCrcError on a bad checksum; records parsed before it stay in
                // the page buffers.
                if (FileCrcError)
                {
                    sr.Close();
                    return false;
                }

            } while (hexLine.type != recordType.EndOfFile && hexLine.type != recordType.Invalid );
            
            sr.Close();

            // An Invalid record also ends the loop but leads to a false result.
            if (hexLine.type == recordType.EndOfFile)
            {
                // Scanning starts at page 0, so pages below TargetFlashStartPage can be targeted
                // too.
                for (UInt32 pageNum = 0; pageNum < TargetPageCount; pageNum++)
                {
                    for (int byteNum = 0; byteNum < TargetPageSize; byteNum++)
                    {
                        data = pages[pageNum].data[byteNum];
                        if (data != 0xFF)
                        {
                            pages[pageNum].targeted = true;
                            pages[pageNum].crc = (ushort)(pages[pageNum].crc ^ data);
                            for (int j = 0; j < 8; j++)
                            {
                                if ((pages[pageNum].crc & 0x0001) != 0)
                                {
                                    pages[pageNum].crc = (ushort)(pages[pageNum].crc >> 1);
                                    pages[pageNum].crc = (ushort)(pages[pageNum].crc ^ 0xA001);
                                }
                                else { pages[pageNum].crc = (ushort)(pages[pageNum].crc >> 1); }
                            }

                            crc = (ushort)(crc ^ data);
                            for (int j = 0; j < 8; j++)
                            {
                                if ((crc & 0x0001) != 0)
                                {
                                    crc = (ushort)(crc >> 1);
                                    crc = (ushort)(crc ^ 0xA001);
                                }
                                else { crc = (ushort)(crc >> 1); }
                            }
                        }
                    }

                    if (pages[pageNum].targeted == true)
                    {
                        pages[pageNum].status = PageStatus.Targeted;
                        if (this.LastPage == 0xFFFFFFFF)
                        {
                            this.FirstPage = pageNum;
                        }
                        this.LastPage = pageNum;
                        this.PageCount++;
                    }
                }
                return true;
            }

            return false;
        }
    }
}
