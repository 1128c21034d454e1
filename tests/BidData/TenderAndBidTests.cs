/*
 * Exercises the tender and bid services end to end: each test starts both bundle activators on a
 * fresh framework context through StartBundles, resolves builders with Get, and keeps every file
 * under a TempDir disposed when the test ends. SaveTender turns a folder written by
 * MakeTenderFolder into a packed tender file. NewBid opens that file and builds a bid project from
 * it, so every bid test first runs the whole tender path. Configurations are compared through Xml,
 * which serializes both sides with XmlSerializer, so any differing serialized property fails as a
 * string mismatch. Title and Summary write and read the one-group summary layout the tender folder
 * uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Serialization;
using CaKey;
using PMSFramework.Core;
using PMSFramework.Core.Root;
using PMSTBService;
using PMZip;
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.tb;
using ServiceContract.drarolia.zb;
using ZbReviewConfiguration = ServiceContract.drarolia.zb.Review.ZbReviewConfiguration;
using Xunit;

namespace Tests.BidData
{
    /// <summary>
    /// The tender (011) and bid (008) services as their activators register them. Where the
    /// program's own save, release or open method shows a LoadingPage or a BZMessageBoxEx (WPF,
    /// which Mono lacks), the test calls the non-WPF methods it calls, and says so.
    /// </summary>
    public class TenderAndBidTests
    {
        /// <summary>
        /// MakeTenderFolder writes this into the tender configuration, and the first test expects
        /// it back unchanged after packing and reopening.
        /// </summary>
        private const string PrjGuid = "{6F1D2C3B-0A4E-4B5C-9D8E-7F6A5B4C3D2E}";

        /// <summary>
        /// The same value goes into the tender's Config.ini as JM_Class and into CreateCaService.
        /// It is expected back as the bid's JmClass and as the released file's crypt type, so all
        /// four uses must agree.
        /// </summary>
        private const string JmClass = "iPassCAHR";

        [Fact]
        public void A_tender_saved_by_the_tender_service_opens_through_IZbDataContextBuilder()
        {
            using (var dir = new TempDir())
            {
                var zbBuilder = Get<IZbDataContextBuilder>(StartBundles(dir.File("key")));
                // SaveTender builds, saves, zips and packs the tender, then returns the path of
                // the packed file.
                var file = SaveTender(zbBuilder, dir, "投标单位");

                // GetFileType must report the Pmszbprj type that SaveTender passed to PackFile.
                Assert.Equal(FileType.Pmszbprj, zbBuilder.GetFileType(file));
                // Opening unpacks into the "open" folder. The assertions then check that the GUID,
                // the summary, the review flow and the attachment all survived the round trip.
                var tender = zbBuilder.CreateDataContext(dir.File("open"), file);
                Assert.NotNull(tender);
                Assert.Equal(BidFileType.Pmszbprj, tender.BidFileType);
                Assert.Equal(PrjGuid, tender.Configuration.PrjGuid);
                // Summary finds the title by its token, then the item by its token inside the
                // first item group, which is the layout Title wrote.
                Assert.Equal("某招标人", Summary(tender.Configuration, PmsConsts.SummaryTitleToken, PmsConsts.TokenZbPrjZbr));
                // 3 is the ReviewFlow.Key that MakeTenderFolder stored in the review
                // configuration.
                Assert.Equal(3, tender.ReviewConig.ReviewFlow.Key);
                // zb.pdf is the 20 KB attachment MakeTenderFolder wrote, and it must reappear in
                // the temporary path after unpacking.
                Assert.True(File.Exists(Path.Combine(tender.TemporaryPath, "zb.pdf")));
            }
        }

        [Fact]
        public void A_file_that_is_no_tender_does_not_open()
        {
            using (var dir = new TempDir())
            {
                var zbBuilder = Get<IZbDataContextBuilder>(StartBundles(dir.File("key")));
                // Plain text under a tender-style extension: CreateDataContext must return null
                // rather than a context.
                File.WriteAllText(dir.File("a.招标项目"), "not a tender");
                Assert.Null(zbBuilder.CreateDataContext(dir.File("open"), dir.File("a.招标项目")));
            }
        }

        [Fact]
        public void A_bid_built_from_the_tender_is_saved_released_and_opened_with_the_same_configuration()
        {
            using (var dir = new TempDir())
            {
                var context = StartBundles(dir.File("key"));
                var caSvr = Get<ICaServiceFactory>(context).CreateCaService(JmClass);
                // Both Init and SelectCaCert must succeed before the service is used below to
                // sign, verify and decrypt; its key lives under the "key" folder given to
                // CaServiceFactory.
                Assert.True(caSvr.Init() && caSvr.SelectCaCert());
                // NewBid goes through SaveTender, so this bid inherits the tender's two
                // directories and its JmClass.
                var bid = NewBid(context, dir, "投标单位");
                Assert.Equal(BidFileType.File, bid.BidFileType);
                Assert.Equal("1.0", bid.Configuration.Version);
                Assert.Equal(JmClass, bid.JmClass);
                // The bid's directories must follow the tender's TbDirectorys in the order
                // MakeTenderFolder added them: BusToken, then TecToken.
                Assert.Equal(new[] { PmsConsts.BusToken, PmsConsts.TecToken }, bid.Configuration.FileDirectorys.DirectoryList.Select(d => d.Token));

                // SaveDataContext (SaveProject) and CreateDataContext(rootpath, filename) show a
                // LoadingPage, which Mono can't compile: the non-WPF methods they call.
                Assert.True(bid.Save());
                Assert.True(PmZipUtils.Zip7Z(bid.TemporaryPath, bid.SaveProjectName, "", 0));
                // A second context opened on the saved project name and unpacked on its own shows
                // that the archive itself holds the configuration.
                var plain = new TbDataContext(AppHelper.AppTemporaryDir, bid.SaveProjectName);
                Assert.True(TbDataContextHelper.Un7ZProject(plain));
                Assert.Equal(Xml(bid.Configuration), Xml(plain.Configuration));

                // ReleaseBidFile and its SaveDataContextUseBuild (LoadingPage, BZMessageBoxEx) too:
                // the non-WPF methods they call, on BuildPath as the signing step (002) leaves it.
                File.Copy(Path.Combine(bid.TemporaryPath, PmsConsts.TbTemplateFile), Path.Combine(bid.BuildPath, PmsConsts.TbTemplateFile));
                // FileName is pointed at a .tmp archive, and SaveTbFile then wraps that archive
                // into the released file.
                bid.FileName = dir.File("投标.tmp");
                Assert.True(PmZipUtils.Zip7Z(bid.BuildPath, bid.FileName, "", 3));
                var released = dir.File("投标.已加密投标文件");
                // SaveTbFile receives the bid, the CA service, the crypt class, the bidder name
                // and the target path, and it writes the head the block below reads.
                Assert.True(TbDataContextHelper.SaveTbFile(bid, caSvr, bid.JmClass, "投标单位", released));

                // CreateDataContext and OpenTbFile (CheckDecryptFileState: LoadingPage): the head
                // SaveTbFile wrote, read by the non-WPF methods they call.
                using (var fileDoc = new FileDoc())
                {
                    BidFileInfor info;
                    // LoadFromFile parses the head and extracts the payload to info.FileName.
                    Assert.True(fileDoc.LoadFromFile(released, out info));
                    Assert.Equal(FileStatus.EncryptLayoutSigned, info.FileStatus);
                    Assert.Equal(JmClass, info.FileCryptType);
                    // The signature must verify against the MD5 recorded in the head.
                    Assert.True(caSvr.VerifyString(info.FileMd5, info.SignData));
                    string key;
                    Assert.True(caSvr.DecryptString(info.EncryptData, out key));
                    // The first 8 characters of the decrypted key must not appear in the released
                    // bytes read as ASCII. Substring throws if the key is shorter than 8.
                    Assert.DoesNotContain(key.Substring(0, 8), Encoding.ASCII.GetString(File.ReadAllBytes(released)));
                    var opened = new TbDataContext(AppHelper.AppTemporaryDir, released);
                    // The extracted payload is decrypted with the recovered key into a 7z archive,
                    // which Un7ZProject expands into the opened context's temporary path.
                    Assert.True(FileDoc.DescryptFile(info.FileName, key, dir.File("opened.7z")));
                    Assert.True(TbDataContextHelper.Un7ZProject(dir.File("opened.7z"), opened.TemporaryPath));
                    Assert.Equal(Xml(bid.Configuration), Xml(opened.Configuration));
                }
            }
        }

        [Fact]
        public void A_bid_project_of_another_file_format_version_is_refused_on_opening()
        {
            using (var dir = new TempDir())
            {
                // CheckVerson is a private instance method, so it is reached by reflection under
                // the name as declared.
                var checkVersion = typeof(DataContextService).GetMethod("CheckVerson", BindingFlags.NonPublic | BindingFlags.Instance);
                var service = new DataContextService();
                // A copy of the application's own version file must pass.
                File.Copy(AppHelper.AppversionPath, dir.File(PmsConsts.FileVersion));
                Assert.True((bool)checkVersion.Invoke(service, new object[] { dir.Path }));
                // The same ini layout with format version 0.9.0 must be refused.
                File.WriteAllText(dir.File(PmsConsts.FileVersion), "[tfileformat]\r\nversion=0.9.0\r\n");
                Assert.False((bool)checkVersion.Invoke(service, new object[] { dir.Path }));
            }
        }

        [Fact]
        public void A_bid_is_built_from_a_tender_with_no_Config_ini_and_no_predefined_nodes()
        {
            using (var dir = new TempDir())
            {
                var context = StartBundles(dir.File("key"));
                var zbBuilder = Get<IZbDataContextBuilder>(context);
                var tender = zbBuilder.CreateDataContext(dir.File("open"), SaveTender(zbBuilder, dir, "投标单位"));
                // Removes the Config.ini the tender carried, and the next line empties every
                // predefined node. The builder must still produce both directories without either
                // of them.
                File.Delete(tender.TemporaryPath + PmsConsts.ConfigIniFile);
                tender.Configuration.TbDirectorys.DirectoryList.ForEach(d => d.NodesList.Clear());
                var bid = Get<ITbDataContextBuilder>(context).CreateDataContext(tender, dir.File("投标" + PmsConsts.ExtTbprj));
                Assert.Equal(new[] { PmsConsts.BusToken, PmsConsts.TecToken }, bid.Configuration.FileDirectorys.DirectoryList.Select(d => d.Token));
            }
        }

        [Fact]
        public void Assigning_the_build_configuration_writes_the_assigned_one_to_the_build_folder()
        {
            using (var dir = new TempDir())
            {
                var bid = NewBid(StartBundles(dir.File("key")), dir, "投标单位");
                var written = Path.Combine(bid.BuildPath, PmsConsts.TbTemplateFile);
                // Assigning BulidConfiguration is expected to write the template file into
                // BuildPath; the test reads the file back after each assignment.
                bid.BulidConfiguration = bid.Configuration;
                Assert.Equal(Xml(bid.Configuration), Xml(XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(written, Encoding.UTF8)));
                // A second assignment must overwrite the file, which is seen through its Version.
                bid.BulidConfiguration = new Configuration { Version = "2.0" };
                Assert.Equal("2.0", XmlSerializerHelper.XmlDeserializeFromFile<Configuration>(written, Encoding.UTF8).Version);
            }
        }

        /// <summary>
        /// The activators of 011 and 008 started on a framework's bundle context, the way the
        /// framework starts them, with the CA key stand-in's key kept in keyDir.
        /// </summary>
        private static IBundleContext StartBundles(string keyDir)
        {
            // Each call builds a new framework, so tests share no registered services.
            var context = new FrameworkFactory().CreateFramework().GetBundleContext();
            new PMSZBService.BundleActivator().Start(context);
            new PMSTBService.BundleActivator().Start(context);
            // The CA factory is registered after both activators, rooted at keyDir, with null
            // properties.
            context.RegisterService<ICaServiceFactory>(new CaServiceFactory(keyDir), null);
            return context;
        }

        private static T Get<T>(IBundleContext context)
        {
            // Resolves in two steps: the service reference first, then the instance behind it.
            return context.GetService<T>(context.GetServiceReference<T>());
        }

        private static ITbDataContext NewBid(IBundleContext context, TempDir dir, string bidder)
        {
            var zbBuilder = Get<IZbDataContextBuilder>(context);
            // The tender is saved and opened inside dir, so a second NewBid in the same TempDir
            // reuses the same tender and "open" paths.
            var tender = zbBuilder.CreateDataContext(dir.File("open"), SaveTender(zbBuilder, dir, bidder));
            return Get<ITbDataContextBuilder>(context).CreateDataContext(tender, dir.File("投标" + PmsConsts.ExtTbprj));
        }

        /// <summary>
        /// A tender project made in a folder and saved as ZbDataContextHelper.SaveProject does
        /// (it shows a LoadingPage: its steps).
        /// </summary>
        private static string SaveTender(IZbDataContextBuilder zbBuilder, TempDir dir, string bidder)
        {
            // Building from a folder reads the configuration, review, Config.ini and attachment
            // that MakeTenderFolder wrote.
            var tender = zbBuilder.CreateDataContext(MakeTenderFolder(dir.File("tender"), bidder));
            // Type and file name are set before Save, because the zip and PackFile steps below
            // write to FileName.
            tender.BidFileType = BidFileType.Pmszbprj;
            tender.FileName = dir.File("工程" + PmsConsts.ExtZbprj + PmsConsts.ExtZbprjExtend);
            Assert.True(tender.Save());
            Assert.True(PmZipUtils.Zip7Z(tender.TemporaryPath, tender.FileName, "", 3));
            // PackFile wraps the archive at FileName with the Pmszbprj head and the tender's major
            // and minor versions.
            Assert.True(FileDoc.PackFile(tender.FileName, "", FileType.Pmszbprj, tender.MajVer, tender.MinVer, 2, tender));
            return tender.FileName;
        }

        private static string MakeTenderFolder(string folder, string bidder)
        {
            Directory.CreateDirectory(folder);
            var cfg = new Configuration { Version = "1", AddVersion = "0", PrjGuid = PrjGuid };
            // Two summary titles: the tender party under SummaryTitleToken, and the caller's
            // bidder under NodeTokenTb.
            cfg.Summarys.SummaryTitleList.Add(Title(PmsConsts.SummaryTitleToken, PmsConsts.TokenZbPrjZbr, "某招标人"));
            cfg.Summarys.SummaryTitleList.Add(Title(PmsConsts.NodeTokenTb, PmsConsts.TokenTbr, bidder));
            foreach (var token in new[] { PmsConsts.BusToken, PmsConsts.TecToken })
            {
                var directory = new FileDirectory { Token = token, Text = token };
                // Each directory gets one empty Nodes entry, which the no-predefined-nodes test
                // later clears.
                directory.NodesList.Add(new Nodes());
                cfg.TbDirectorys.DirectoryList.Add(directory);
            }
            cfg.Attachments.AttachmentList.Add(new Attachment { Token = PmsConsts.AttachmentTokenZbFilePdf, Value = "zb.pdf" });
            XmlSerializerHelper.XmlSerializeToFile(cfg, Path.Combine(folder, PmsConsts.ZbTemplateFile), Encoding.UTF8);
            var review = new ZbReviewConfiguration();
            review.ReviewFlow.Key = 3;
            review.ReviewFlow.Text = "综合评估法";
            XmlSerializerHelper.XmlSerializeToFile(review, Path.Combine(folder, PmsConsts.ReviewConfigurationXml), Encoding.UTF8);
            // The [Encrypt] section carries JM_Class, the crypt class the bid later takes as its
            // JmClass.
            File.WriteAllText(Path.Combine(folder, "Config.ini"), "[Encrypt]\r\nJM_Class=" + JmClass + "\r\n");
            var pdf = new byte[20 * 1024];
            // Seed 1 makes the 20 × 1024 = 20480 attachment bytes identical on every run.
            new Random(1).NextBytes(pdf);
            File.WriteAllBytes(Path.Combine(folder, "zb.pdf"), pdf);
            return folder;
        }

        private static SummaryTitle Title(string token, string itemToken, string value)
        {
            var title = new SummaryTitle { Token = token, Text = token };
            // Exactly one item group holding one item, which is why Summary reads index 0.
            title.SummaryItemList.Add(new SummaryItems());
            title.SummaryItemList[0].SummaryItemList.Add(new SummaryItem { Token = itemToken, Text = itemToken, Value = value });
            return title;
        }

        private static string Summary(Configuration cfg, string token, string itemToken)
        {
            // List.Find returns null for an absent token, so a missing title or item surfaces as a
            // NullReferenceException rather than an assertion failure.
            return cfg.Summarys.SummaryTitleList.Find(a => a.Token == token).SummaryItemList[0].SummaryItemList.Find(a => a.Token == itemToken).Value;
        }

        private static string Xml(Configuration cfg)
        {
            using (var writer = new StringWriter())
            {
                // XmlSerializer output is deterministic for equal objects, so equal strings mean
                // equal serialized state.
                new XmlSerializer(typeof(Configuration)).Serialize(writer, cfg);
                return writer.ToString();
            }
        }
    }
}
