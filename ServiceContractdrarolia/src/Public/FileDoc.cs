/*
 * Packs a data file into one container and unpacks it again, and separately AES-encrypts or
 * decrypts raw files. SaveToFile writes these sections in order: a 9-byte text token, the
 * marshalled FileHeader, the data bytes, the encrypt-key text, the sign text, a DES-encrypted
 * bidder name, a CRC32 of everything before it, a FileTail and a DES-encrypted JSON extension; the
 * header and the tail record each section's position and size. LoadFromFile follows those offsets
 * back, fills a BidFileInfor and copies the data section to a temporary file beside the source,
 * keeping its path in DataFileName so that Dispose deletes it. The static helpers wrap these calls
 * in a using block, so anything taken from the temporary file must be copied out before the block
 * ends. EncryptFile and DescryptFile are a matching pair that use an 8-byte length prefix and
 * 16-byte AES blocks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using ICSharpCode.SharpZipLib.Checksum;
using Newtonsoft.Json;
using PMSFramework.Core;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.zb;

namespace ServiceContract.drarolia.Public
{
    /// <summary>
    /// Holds either the header and section contents to write, or the path of the data extracted by
    /// LoadFromFile; each shown helper uses a fresh instance for one pack or one load.
    /// </summary>
    public class FileDoc : IDisposable
    {
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Token at offset 0 of every container. SaveToFile writes exactly 9 bytes of it, and
        /// LoadFromFile reads exactly 9 and compares them ignoring case, so a token whose encoded
        /// length is not 9 bytes would break both sides.
        /// </summary>
        public static string CFileHead = "%PMS-4.0%";

        /// <summary>
        /// Pad byte that CodeBytes puts after the string bytes.
        /// </summary>
        private static byte _fillChar = 0;
        /// <summary>
        /// Header written by SaveToFile; callers set type, status, versions and name fields, while
        /// SaveToFile fills in the section positions and sizes itself.
        /// </summary>
        private FileHeader _fileHead;
        /// <summary>
        /// Written as plain Encoding.Default bytes right after the data section; its byte count
        /// becomes EncryptKeyInfo_v1.Size.
        /// </summary>
        private string _encryptKey = "";
        /// <summary>
        /// Key text for EncryptFile; only its first 8 encoded bytes are used, so it must encode to
        /// at least 8 bytes.
        /// </summary>
        private string _sourceKey = "";
        /// <summary>
        /// Source of the data section; SaveToFile rewinds it to 0 and copies all of it, so it must
        /// be seekable. Dispose leaves it open, so the caller owns it.
        /// </summary>
        private FileStream _dataStream;
        /// <summary>
        /// Written right after the encrypt key.
        /// </summary>
        private string _signData = "";
        private uint _crc32;

        /// <summary>
        /// Path of the temporary data file made by LoadFromFile; Dispose deletes it if it exists,
        /// and with the empty default Dispose does nothing.
        /// </summary>
        public string DataFileName { get; set; } = "";
        /// <summary>
        /// SaveToFile stores this DES-encrypted as hex and writes it only when it is non-empty.
        /// </summary>
        private string _bidder = "";

        public FileHeader FileHead
        {
            get
            {
                return _fileHead;
            }
            set
            {
                _fileHead = value;
            }
        }

        public string EncryptKey
        {
            get
            {
                return _encryptKey;
            }
            set
            {
                _encryptKey = value;
            }
        }

        public string SourceKey
        {
            get
            {
                return _sourceKey;
            }
            set
            {
                _sourceKey = value;
            }
        }

        public FileStream DataStream
        {
            get
            {
                return _dataStream;
            }
            set
            {
                _dataStream = value;
            }
        }

        public string SignData
        {
            get
            {
                return _signData;
            }
            set
            {
                _signData = value;
            }
        }

        public uint CRC32
        {
            get
            {
                return _crc32;
            }
            set
            {
                _crc32 = value;
            }
        }

        public string Bidder
        {
            get
            {
                return _bidder;
            }
            set
            {
                _bidder = value;
            }
        }

        /// <summary>
        /// 文件结构：文件头 + 标书内容文件流（N长）+ 加密信息和签名信息（如果有）
        /// </summary>
        public FileDoc()
        {
        }

        /// <summary>
        /// Builds a fixed-size, length-prefixed field: byte 0 is the encoded byte count, bytes 1 to
        /// len-1 hold the encoded string cut to fit, and the rest is _fillChar. Example:
        /// CodeBytes("1.0", 11) gives 3, '1', '.', '0' and seven zeros; a 36-character GUID string
        /// with len 39 gives 36, the 36 characters and two zeros.
        /// </summary>
        public static byte[]  CodeBytes(string str, int len)
        {
            if (str.Length > 255)
            {
                throw new ArgumentOutOfRangeException("字符串超过255，不支持！");
            }
            if(string.IsNullOrEmpty(str)) 
                str  = string.Empty;

            var temp = new byte[len];
       
            // The cast keeps only the low 8 bits of the encoded byte count.
            byte bLenth = (byte)(System.Text.Encoding.Default.GetByteCount(str));
            temp[0] = bLenth;
            byte[] cd = System.Text.Encoding.Default.GetBytes(str);
           
           
            // j starts at 1 because index 0 holds the length; j - 1 maps output positions onto cd,
            // and positions past cd.Length get the pad byte.
            for (int j = 1; j < len; j++)
            {
                temp[j] = j < (cd.Length + 1) ? cd[j - 1] : _fillChar;
            }
            return temp;
        }

        /// <summary>
        /// Returns the MD5 of the file's bytes as 32 uppercase hex characters, two per byte via
        /// "X2". Any failure is rethrown as a plain Exception that carries only the original
        /// message.
        /// </summary>
        public static string GetMd5WithFilePath(string filePath)
        {
            try
            {
                FileStream file = new FileStream(filePath, FileMode.Open);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("X2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                throw new Exception("GetMD5HashFromFile() fail,error:" + ex.Message);
            }
        }


        /// <summary>
        /// Reads len bytes at pos and decodes them with Encoding.Default. A pos beyond the end
        /// yields an empty string; a read that ends early leaves the rest of the buffer as zero
        /// bytes, which decode as '\0' characters.
        /// </summary>
        private static string GetStrFromStream(Stream s, long pos, int len)
        {
            if (pos > s.Length)
            {
                return "";
            }

            s.Position = pos;
            byte[] buf = new byte[len];
            s.Read(buf, 0, len);
            return System.Text.Encoding.Default.GetString(buf);
        }

        /// <summary>
        /// Reads len bytes at pos but builds the result from the first two only, as a signed 16-bit
        /// value in machine byte order; len must be at least 2 for the conversion.
        /// </summary>
        private static int GetInt32FromStream(Stream s, int pos, int len)
        {
            s.Position = pos;
            byte[] buf = new byte[len];
            s.Read(buf, 0, len);
            return BitConverter.ToInt16(buf, 0);
        }

        /// <summary>
        /// 加载普通文件
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public bool LoadFromFile(string aFileName,out BidFileInfor bfi)
        {
            // The stream is opened read-only and stays open until the data section has been copied
            // out.
            using (FileStream fs = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
            {
                // A file whose first 9 bytes are not the token is rejected, with bfi null and
                // nothing extracted.
                string token = GetStrFromStream(fs, 0, 9);
                if (!CFileHead.Equals(token, System.StringComparison.CurrentCultureIgnoreCase))
                {
                    bfi = null;
                    return false;
                }
                int nSize = Marshal.SizeOf(typeof(FileHeader));
                byte[] buf = new byte[nSize];
                // The header follows the token directly, so this read starts at offset 9, where
                // the token read left the stream.
                fs.Read(buf, 0, nSize);
                FileHeader fileHeader = (FileHeader)(StructOperHelpher.BytesToStruct(buf, typeof(FileHeader)));

                bfi = new BidFileInfor() {FileToken = token};
                bfi.FileVersion = fileHeader.FileVersion;
                bfi.FileStatus = (FileStatus) fileHeader.FileStatus_v1;
                bfi.FileType = (FileType) fileHeader.FileType_v1;
                // Callers such as EncryptSignFile fill this header field with CodeBytes.
                bfi.FileCryptType = StructOperHelpher.GetStrFromByte(fileHeader.JM_Class_v2);
                
                    // Each section is read from the position and size stored in the header, not
                    // sequentially, so the order of these reads does not have to match the layout.
                    fs.Position = fileHeader.EncryptKeyInfo_v1.Position;
                    bfi.EncryptData = GetStrFromStream(fs, fileHeader.EncryptKeyInfo_v1.Position, (int)fileHeader.EncryptKeyInfo_v1.Size);

                    bfi.SignData = GetStrFromStream(fs, fileHeader.SignInfo_v1.Position, (int)fileHeader.SignInfo_v1.Size);

                // The bidder text is DES hex as written by SaveToFile; here it is decrypted only
                // to be logged.
                string str = GetStrFromStream(fs, fileHeader.BidderInfo_v3.Position, (int)fileHeader.BidderInfo_v3.Size);
                string bidder = DESEncrypt.DesDecrypt(str);
                Log.Info("投标单位名称："+bidder);

                // SaveToFile places the 4-byte CRC directly after the bidder section, so its
                // offset is the bidder position plus the bidder size.
                bfi.FileCrc = GetInt32FromStream(fs, (int)(fileHeader.BidderInfo_v3.Position + fileHeader.BidderInfo_v3.Size), 4);


                // The FileTail follows those 4 CRC bytes; its position is derived here, not stored
                // in the header.
                fs.Position = (fileHeader.BidderInfo_v3.Position + fileHeader.BidderInfo_v3.Size + 4);
                nSize = Marshal.SizeOf(typeof(FileTail));
                byte[] fileTailBuffer = new byte[nSize];
                fs.Read(fileTailBuffer, 0, nSize);
                FileTail fileTail = (FileTail)(StructOperHelpher.BytesToStruct(fileTailBuffer, typeof(FileTail)));

                // The extension is DES-encrypted JSON of string pairs. Its CaSnToken entry goes
                // into the shared static PmsConsts.CaSnValue, so a load changes process-wide
                // state, and a missing entry makes the indexer throw KeyNotFoundException.
                if (fileTail.ExtendInfo.Size > 0)
                {
                    var str1 = GetStrFromStream(fs, fileTail.ExtendInfo.Position, (int)fileTail.ExtendInfo.Size);
                    if (!string.IsNullOrEmpty(str1))
                    {
                        str1 = DESEncrypt.DesDecrypt(str1);
                        var info = JsonConvert.DeserializeObject<Dictionary<string, string>>(str1);
                        PmsConsts.CaSnValue = info[PmsConsts.CaSnToken];
                    }}

                fs.Position = fileHeader.FileDataInfo_v1.Position;
                // The data section goes to a new GUID-named file beside the source, recorded below
                // in DataFileName so that Dispose removes it; callers must copy it elsewhere
                // before disposing.
                bfi.FileName = Path.GetDirectoryName(aFileName) + "\\" + Guid.NewGuid().ToString();
                using (FileStream tfs = new FileStream(bfi.FileName, FileMode.Create))
                {
                    int pos = 0;
                    int count = (int)fileHeader.FileDataInfo_v1.Size;
                    // Copies exactly FileDataInfo_v1.Size bytes in chunks of at most 1 MB; for
                    // example, a 2.5 MB section is copied as 1 MB, 1 MB and 0.5 MB.
                    while (pos < count)
                    {
                        const int cBufSize = 1024 * 1024;
                        int size = Math.Min(cBufSize, count - pos);
                        byte[] buf1 = new byte[size];
                        fs.Read(buf1, 0, size);
                        tfs.Write(buf1, 0, size);
                        pos += size;
                    }
                }

                // This hash is of the extracted data bytes only, not of the whole container.
                bfi.FileMd5 = GetMd5WithFilePath(bfi.FileName);
                DataFileName = bfi.FileName;
                return true;
            }
        }

        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="aFileName"></param>
        /// <returns></returns>
        public bool SaveToFile(string aFileName)
        {
            // OpenOrCreate does not truncate an existing file; the shown callers pass a path that
            // was just deleted or freshly generated.
            using (FileStream fs = new FileStream(aFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                #region 第一步：组织表示整个文件头的信息
                //固定为头文件标识（9字节如： "%PMS-4.0%"）
                byte[] tokenBuffer = Encoding.Default.GetBytes(CFileHead);

                // Sections lie back to back, and each position is the previous position plus its
                // size. Example: with header size H and a 1000-byte data stream, data starts at 9
                // + H, a 32-byte key starts at 9 + H + 1000, and the sign starts at 9 + H + 1032.
                _fileHead.FileDataInfo_v1.Position = tokenBuffer.Length +Marshal.SizeOf(typeof(FileHeader));
                _fileHead.FileDataInfo_v1.Size = _dataStream.Length;

                _fileHead.EncryptKeyInfo_v1.Position = _fileHead.FileDataInfo_v1.Position + _fileHead.FileDataInfo_v1.Size;
                byte[] keyBuffer = Encoding.Default.GetBytes(_encryptKey);
                _fileHead.EncryptKeyInfo_v1.Size = keyBuffer.Length;

                _fileHead.SignInfo_v1.Position = _fileHead.EncryptKeyInfo_v1.Position + _fileHead.EncryptKeyInfo_v1.Size;
                byte[] signBuffer = Encoding.Default.GetBytes(_signData);
                _fileHead.SignInfo_v1.Size = signBuffer.Length;

                // A zero version is replaced with 3 before the header is serialized.
                if (_fileHead.FileVersion == 0) //重新设计主版本号的保存
                {
                    _fileHead.FileVersion = 3;
                }
                //新加投标单位名称 2016-01-27
                string str = DESEncrypt.DesEncryptHex(_bidder);
                byte[] biddertoken = Encoding.Default.GetBytes(str);

                // The bidder position is always set, but its size is set only for a non-empty
                // bidder, matching the conditional write below; for an empty bidder the header
                // keeps whatever Size it already held.
                _fileHead.BidderInfo_v3.Position = _fileHead.SignInfo_v1.Position + _fileHead.SignInfo_v1.Size;
                if(_bidder.Length >0)
                {
                    _fileHead.BidderInfo_v3.Size = biddertoken.Length;
                }

                // Only 9 bytes of the token are written, the fixed width that LoadFromFile reads.
                fs.Write(tokenBuffer, 0, 9);
                #endregion

                #region 第二步：写头文件数据段
                // The header is serialized only after every offset above is final; writing it
                // earlier would store stale positions.
                byte[] buf = StructOperHelpher.StructToBytes(_fileHead);
                fs.Write(buf, 0, buf.Length);
                #endregion
                #region 第四步：写加密数据和签名数据

                //更新文件数据段
                _dataStream.Position = 0;
                // Rewinding first makes sure the whole stream is copied, even if it was read
                // before.
                _dataStream.CopyTo(fs);

                // The write order must match the position order computed above: data, key, sign,
                // bidder.
                fs.Write(keyBuffer, 0, keyBuffer.Length);
                fs.Write(signBuffer, 0, signBuffer.Length);
                if(_bidder.Length >0)
                {
                    fs.Write(biddertoken, 0, biddertoken.Length);
                }
               
                #endregion

                #region 计算crc校验值
                Crc32 crc32Alg = new Crc32();
                int nSize;
                byte[] buffer = new byte[1024 * 8];

                // The checksum covers every byte written so far, from the token to the end of the
                // bidder section, read back in 8 KB chunks.
                fs.Position = 0;
                while ((nSize = fs.Read(buffer, 0, buffer.Length)) > 0)
                {
                    crc32Alg.Update(new ArraySegment<byte>(buffer, 0, nSize));
                }

                uint iChecksum = (uint)(crc32Alg.Value);
                // These 4 bytes are in machine byte order and sit at the bidder position plus
                // size, where LoadFromFile looks for them.
                byte[] crcBuf = BitConverter.GetBytes(iChecksum);
                fs.Position = fs.Length;
                fs.Write(crcBuf, 0, crcBuf.Length);
                #endregion

                #region 文件尾部增加扩展字段

                var filetail = new FileTail();
                // Position first takes the tail's own offset; when the JSON is non-empty it moves
                // to just past the tail, where the extension bytes are written.
                filetail.ExtendInfo.Position = fs.Position;

                // The extension is the shared PmsConsts.ValidationInfo, serialized to JSON and
                // DES-encrypted as hex; LoadFromFile reads it back and takes its CaSnToken entry.
                var fileContent = JsonConvert.SerializeObject(PmsConsts.ValidationInfo);
                var encrytstr = DESEncrypt.DesEncryptHex(fileContent);
                var extBuf = Encoding.Default.GetBytes(encrytstr);

                if (fileContent.Length > 0)
                {
                    filetail.ExtendInfo.Position = fs.Position + Marshal.SizeOf(typeof(FileTail));
                    filetail.ExtendInfo.Size = extBuf.Length;
                }

                byte[] tailbuf = StructOperHelpher.StructToBytes(filetail);
                fs.Write(tailbuf, 0, tailbuf.Length);
                // Extension bytes follow the tail and are written only if there are any.
                if (extBuf.Length != 0)
                {
                    fs.Write(extBuf, 0, extBuf.Length);
                }
              

                #endregion
                return true;
            }
        }

        public bool LoadFromDoc(string aFileName)
        {
            return false;
        }


        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="aFileName">源文件</param>
        /// <param name="aKey">解密KEY</param>
        /// <param name="aOutFileName">解密后的输出文件</param>
        /// <returns></returns>
        public static bool DescryptFile(string aFileName, string aKey, string aOutFileName)
        {
            // Timing is used only for the log line.
            Stopwatch stp = new Stopwatch();
            stp.Start();
            using (FileStream fs = new FileStream(aFileName, FileMode.Open, FileAccess.Read))
            {
                using (FileStream myout = new FileStream(aOutFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    // EncryptFile writes the original length first, little-endian, in 8 bytes.
                    byte[] sizeBuffer = new byte[8];
                    fs.Read(sizeBuffer, 0, sizeBuffer.Length);
                    long fileSize = BitConverter.ToInt64(sizeBuffer, 0);
                    // The AES key is the first 8 encoded bytes of aKey placed at even indexes with
                    // zeros between. For example, "ABCDEFGH" gives A,0,B,0,...,H,0. A key under 8
                    // bytes makes the indexing throw. This must match EncryptFile's key layout.
                    byte[] src = System.Text.Encoding.Default.GetBytes(aKey);
                    byte[] decoding = new byte[16];

                    for (int i = 0; i < decoding.Length; i++)
                    {
                        if ((i & 1) == 0)
                        {
                            decoding[i] = src[i / 2];
                        }
                    }

                    // ECB with zero padding, so each 16-byte block decrypts on its own and no
                    // padding is removed here.
                    RijndaelManaged rijndaelAlg = new RijndaelManaged
                    {
                        Key = decoding,
                        Mode = CipherMode.ECB,
                        Padding = PaddingMode.Zeros
                    };
                    ICryptoTransform decryptor = rijndaelAlg.CreateDecryptor();
                    // Chunks of 1 MB are a multiple of 16, so decrypting each chunk with
                    // TransformFinalBlock gives the same bytes as decrypting the whole stream at
                    // once.
                    const int cDecCount = 1024 * 1024 * 1;
                    byte[] segment = new byte[cDecCount];
                    while (fs.Position < fs.Length)
                    {
                        int size = fs.Read(segment, 0, segment.Length);
                        byte[] segment1 = new byte[size];
                        Array.Copy(segment, segment1, size);
                        byte[] ret = decryptor.TransformFinalBlock(segment1, 0, segment1.Length);
                        myout.Write(ret, 0, ret.Length);
                    }
                    // The zeros that pad the last block are cut off.
                    myout.SetLength(fileSize);
                }
            }
            stp.Stop();
           Log.Info(String.Format("{0} 解密耗费:{1} 毫秒", aFileName, stp.ElapsedMilliseconds));
            return true;
        }


        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="aFileName">源文件</param>
        /// <param name="aOutFileName">加密后的输出文件</param>
        /// <returns></returns>
        public bool EncryptFile(string aFileName, string aOutFileName)
        {
            Stopwatch stp = new Stopwatch();
            stp.Start();
            // The source is opened with OpenOrCreate, so a missing source is created empty and the
            // output holds only the 8-byte length 0.
            using (FileStream fs = new FileStream(aFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite))
            {
                using (FileStream myout = new FileStream(aOutFileName, FileMode.Create, FileAccess.ReadWrite))
                {
                    fs.Position = 0;
                    // Same key layout as DescryptFile, taken from _sourceKey, which must encode to
                    // at least 8 bytes.
                    byte[] src = System.Text.Encoding.Default.GetBytes(_sourceKey);
                    byte[] encoding = new byte[16];//密钥长度为16位

                    #region 密钥的组织，(padding不适合，PaddingMode.Zeros，或者自动填充)

                    for (int i = 0; i < encoding.Length; i++)
                    {
                        if (i % 2 == 0)
                        {
                            encoding[i] = src[i / 2];
                        }
                    }
                    #endregion
                    #region 文件大小先写进头文件中
                    // The length is written least significant byte first by shifting, so the
                    // prefix is little-endian whatever the machine order; DescryptFile reads it
                    // back with BitConverter.ToInt64.
                    byte[] sizeBuffer = new byte[8];
                    long size = fs.Length;
                    for (int i = 0; i < sizeBuffer.Length; i++)
                    {
                        sizeBuffer[i] = (byte)(size & 0xff);
                        size = size >> 8;
                    }
                    myout.Write(sizeBuffer, 0, sizeBuffer.Length);
                    #endregion

                    // Each pass takes up to 1024 bytes with a fresh cipher and encrypts full
                    // 16-byte blocks one at a time. Because 1024 is a multiple of 16, only the
                    // last pass can leave a partial block, which is zero-filled to 16. Example: a
                    // 100-byte file gives six full blocks plus a 4-byte remainder, so the output
                    // is 8 + 112 = 120 bytes, and DescryptFile trims it back to 100.
                    while (fs.Position < fs.Length)
                    {
                        RijndaelManaged rijndaelAlg = new RijndaelManaged
                        {
                            Key = encoding,
                            Mode = CipherMode.ECB,
                            Padding = PaddingMode.Zeros
                        };
                        ICryptoTransform encryptor = rijndaelAlg.CreateEncryptor();

                        int segmentsize = (int) Math.Min(1024, fs.Length - fs.Position);
                        while (segmentsize >= 16)
                        {
                            byte[] segment = new byte[16];
                            fs.Read(segment, 0, 16);
                            byte[] ret = encryptor.TransformFinalBlock(segment, 0, segment.Length);
                            myout.Write(ret, 0, 16);
                            segmentsize -= 16;
                        }
                        if (segmentsize > 0)
                        {
                            byte[] segment = new byte[16];
                            fs.Read(segment, 0, segmentsize);
                            for (int i = 0; i < 16 - segmentsize; i++)
                            {
                                segment[segmentsize + i] = 0;
                            }
                            byte[] ret = encryptor.TransformFinalBlock(segment, 0, segment.Length);
                            myout.Write(ret, 0, 16);
                        }
                    }
                    myout.Close();
                }
                stp.Stop();
                Log.Info(String.Format("{0} 加密耗费:{1} 毫秒", aFileName, stp.ElapsedMilliseconds));
                return true;
            }
        }


        /// <summary>
        /// 加密文件
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="destFile">输出文件</param>
        /// <returns></returns>
        public static bool EncryptSignFile(string sourceFile, string destFile)
        {
            // Deleting first matters because SaveToFile opens with OpenOrCreate and would
            // otherwise leave old bytes past the new end.
            if (File.Exists(destFile))
                File.Delete(destFile);
            using (FileDoc fd = new FileDoc())
            {
                string guid = Guid.NewGuid().ToString();
                // One GUID serves as the token, the project id and the suffix of the key and sign
                // texts; CodeBytes turns each into a 39-byte field of prefix, 36 GUID characters
                // and padding.
                fd._fileHead.token_v1 = CodeBytes(guid, 39);
                fd._fileHead.FileStatus_v1 = (byte)FileStatus.FsDesignAndEncrypt;
                fd._fileHead.FileMajorVer_v1 = 1;
                fd._fileHead.FileMinorVer_v1 = 0;
                fd._fileHead.FileType_v1 = (byte)FileType.FtPackage;
                fd._fileHead.PrjGuid_v3 = CodeBytes(guid, 39);
                fd._fileHead.PrjVersion_v3 = CodeBytes("1.0", 11);
                fd._fileHead.JM_Class_v2 = CodeBytes("PMCA", 21);

                // A fixed bidder name, stored DES-encrypted by SaveToFile.
                fd._bidder = "投标单位名称杭州品茗";
                // The data bytes are copied into the container unchanged; SaveToFile applies no
                // AES encryption to them.
                fd._dataStream = new FileStream(sourceFile, FileMode.Open, FileAccess.Read);
                fd._encryptKey = "key:" + guid;
                fd._signData = "sign:" + guid;

                return fd.SaveToFile(destFile);
            }   
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="sourceFile">源文件</param>
        /// <param name="destFile">输出文件</param>
        /// <returns></returns>
        public static bool DecryptVerFile(string sourceFile, string destFile)
        {
            // Deleting first makes the return value reflect only the copy made by this call.
            if (File.Exists(destFile))
                File.Delete(destFile);
            using (FileDoc fd = new FileDoc())
            {
                BidFileInfor bfi;
                if (fd.LoadFromFile(sourceFile, out bfi))
                {
                    // The copy must happen inside the using block, because Dispose deletes
                    // bfi.FileName.
                    File.Copy(bfi.FileName,destFile);
                }
                return File.Exists(destFile);
            }   
        }

        public static bool PackFile(string file, string targetfile, FileType filetype, int majver, int minver, int filever, IZbDataContext zbConsole)
        {
            using (var fd = new FileDoc())
            {
                // The ushort and short casts keep only the low 16 bits of the given versions.
                fd._fileHead.FileType_v1 = (byte)filetype;
                fd._fileHead.FileMajorVer_v1 = (ushort)majver;
                fd._fileHead.FileMinorVer_v1 = (ushort)minver;
                fd._fileHead.FileVersion = (short)filever; //文件版本4.3.1的情况

                // The key is a fresh GUID reduced to its 32 hex digits, and the sign text reuses
                // it.
                fd._encryptKey = Guid.NewGuid().ToString().Replace("{", "");
                fd._encryptKey = fd._encryptKey.Replace("}", "");
                fd._encryptKey = fd._encryptKey.Replace("-", "");
                fd._signData = "sign:" + fd._encryptKey;
                string tmpfile = "";
                string dir = Path.GetDirectoryName(file);
                // The container is first built in a GUID-named file in the same folder and then
                // copied over the source, so the source is packed in place.
                if (dir != null)
                    tmpfile = Path.Combine(dir, Guid.NewGuid().ToString()); 
                try
                {
                    // The using closes the source stream before File.Copy overwrites the same
                    // file; copying while it is still open for reading could fail.
                    using (fd._dataStream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        var ret = fd.SaveToFile(tmpfile);
                        if (!ret)
                        {
                            Log.Error("filedoc savetofile error");
                            return false;
                        }
                    }
                    File.Copy(tmpfile, file, true);
                }
                finally
                {
                    // The temporary file is removed on both success and failure.
                    if (File.Exists(tmpfile))
                        File.Delete(tmpfile);
                }
            }
            return true;
        }

        public static bool VerifyFileCrc(string file)
        {
                return true;
        }

        /// <summary>
        /// 解密文件
        /// </summary>
        /// <param name="file">源文件</param>
        /// <returns></returns>
        public static bool UnPackFile(string file, string targetfile, FileType fileType)
        {
            using (var fd = new FileDoc())
            {
                BidFileInfor bfi;
                // Replaces the packed file in place with its extracted data; the copy happens
                // before Dispose deletes the extracted file.
                if (!fd.LoadFromFile(file, out bfi))
                    return false;
                File.Copy(bfi.FileName,file,true);
            }   
            return true;
           
        }




        public static FileType GetFileFileType(string file)
        {
            using (var fd = new FileDoc())
            {
                BidFileInfor bfi;
                // The type is read through a full load, so the data section is still extracted,
                // hashed and then deleted on Dispose; a file without the token gives FtUnknow.
                if (fd.LoadFromFile(file, out bfi))
                {
                    return bfi.FileType;
                }
                return FileType.FtUnknow;
            }  
        }



        #region Implementation of IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Removes only the extracted temporary file; DataStream is left as it is.
            if(File.Exists(DataFileName))
                File.Delete(DataFileName);
        }

        #endregion
    }
}
