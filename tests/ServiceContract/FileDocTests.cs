/*
 * Round-trips FileDoc's bid file format. SaveToFile writes a head, payload stream, key, signature
 * and bidder, and LoadFromFile reads them back; a file without the bid-file token is refused by
 * each reader tried; and EncryptFile with SourceKey is undone by the static DescryptFile using the
 * same key.
 */
using System.IO;
using System.Text;
using ServiceContract.drarolia.Public;
using Xunit;

namespace Tests.ServiceContract
{
    public class FileDocTests
    {
        [Fact]
        public void SaveToFile_then_LoadFromFile_gives_back_payload_key_sign_and_type()
        {
            using (var dir = new TempDir())
            {
                var payload = dir.File("payload.bin");
                File.WriteAllText(payload, "bid content 投标", Encoding.UTF8);
                var bidFile = dir.File("bid.tbf");
                using (var doc = new FileDoc())
                using (var data = new FileStream(payload, FileMode.Open, FileAccess.Read))
                {
                    // The head is read out, its two version-1 fields are set, and it is assigned
                    // back before saving.
                    var head = doc.FileHead;
                    head.FileType_v1 = (byte)FileType.FtPackage;
                    head.FileStatus_v1 = (byte)FileStatus.FsDesignAndEncrypt;
                    doc.FileHead = head;
                    // The payload stream stays open until the using block ends, after SaveToFile
                    // has read it.
                    doc.DataStream = data;
                    doc.EncryptKey = "key-123";
                    doc.SignData = "sign-456";
                    doc.Bidder = "投标单位";
                    Assert.True(doc.SaveToFile(bidFile));
                }

                using (var doc = new FileDoc())
                {
                    BidFileInfor info;
                    Assert.True(doc.LoadFromFile(bidFile, out info));
                    Assert.Equal("key-123", info.EncryptData);
                    Assert.Equal("sign-456", info.SignData);
                    Assert.Equal(FileType.FtPackage, info.FileType);
                    Assert.Equal(FileStatus.FsDesignAndEncrypt, info.FileStatus);
                    Assert.Equal(3, info.FileVersion);
                    // info.FileName is the extracted payload; its bytes must equal the original,
                    // and FileMd5 must equal the original's MD5.
                    Assert.Equal(File.ReadAllBytes(payload), File.ReadAllBytes(info.FileName));
                    Assert.Equal(FileDoc.GetMd5WithFilePath(payload), info.FileMd5);
                }
                Assert.Equal(FileType.FtPackage, FileDoc.GetFileFileType(bidFile));
            }
        }

        [Fact]
        public void A_file_without_the_bid_file_token_is_refused()
        {
            using (var dir = new TempDir())
            {
                var plain = dir.File("plain.txt");
                File.WriteAllText(plain, "not a bid file at all");
                using (var doc = new FileDoc())
                {
                    BidFileInfor info;
                    Assert.False(doc.LoadFromFile(plain, out info));
                    // On refusal the out value is null.
                    Assert.Null(info);
                }
                Assert.Equal(FileType.FtUnknow, FileDoc.GetFileFileType(plain));
                // UnPackFile refuses the same file as well.
                Assert.False(FileDoc.UnPackFile(plain, "", FileType.FtPackage));
            }
        }

        [Fact]
        public void EncryptFile_then_DescryptFile_gives_back_the_content()
        {
            using (var dir = new TempDir())
            {
                var source = dir.File("source.xml");
                // 5 + 3000 + 6 = 3011 ASCII bytes.
                var content = "<Bid>" + new string('x', 3000) + "</Bid>";
                File.WriteAllText(source, content, Encoding.ASCII);
                var encrypted = dir.File("source.enc");
                var decrypted = dir.File("source.dec");
                const string key = "12345678";
                using (var doc = new FileDoc { SourceKey = key })
                {
                    Assert.True(doc.EncryptFile(source, encrypted));
                }
                // This only shows that the bytes changed; the decryption below proves the content
                // is recoverable.
                Assert.NotEqual(File.ReadAllBytes(source), File.ReadAllBytes(encrypted));

                Assert.True(FileDoc.DescryptFile(encrypted, key, decrypted));
                Assert.Equal(content, File.ReadAllText(decrypted, Encoding.ASCII));
            }
        }
    }
}
