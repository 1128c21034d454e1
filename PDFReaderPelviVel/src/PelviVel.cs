/*
 * Serves the platform's PDF context requests with a new PlugInLib.PDF object created for each
 * call. These calls count seals and pages, list signer names and merge signing data into a
 * destination file. Each method drops its reference in finally. Any failure is rethrown as a plain
 * Exception whose message is the original exception's full text, so the original exception type
 * does not reach callers.
 */
using PlugInLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using PMSCommonApi.PDF;
using PMSPlatFrameWork.ui;
using PMSPlatFrameWork.ui.defaultview;
using System.Xml;

namespace PDFReader.PelviVel
{
    class PelviVel : IPdfContext
    {
        public int GetSignCount(string filename)
        {
            PlugInLib.IPDF pdf = null;
            try
            {
                pdf = new PlugInLib.PDF();
                return pdf.CheckSealNum(filename);
            }
            catch (Exception ex)
            {
                // Wrapping in Exception keeps the original details only as text; callers cannot
                // catch the original exception type.
                throw new Exception(ex.ToString());
            }
            finally
            {
                pdf = null;
            }
        }

        public int GetPageNum(string filename)
        {
            PlugInLib.IPDF pdf = null;
            try
            {
                pdf = new PlugInLib.PDF();
                return pdf.CheckPageNum(filename);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                pdf = null;
            }
        }


        /// <summary>
        /// Turns the plug-in's signature XML into one "CN=name;" entry per
        /// /signatures/signInfo/sealName node, so seals A and B give "CN=A;CN=B;". An empty input
        /// returns "". A null input becomes "" after the ?? and then fails in LoadXml.
        /// </summary>
        private string GetNewPdfSignIngo(string aFilValue)
        {
            string signInfo = "";
            if (aFilValue != "")
            {
                var xml = aFilValue ?? "";
                var doc = new XmlDocument();
                // Setting XmlResolver to null stops LoadXml from fetching any external DTD or
                // entity referenced by the returned XML.
                doc.XmlResolver = null;
                doc.LoadXml(xml);

                var sealNames = doc.SelectNodes("/signatures/signInfo/sealName");
                if (sealNames != null)
                    foreach (XmlNode xmlNode in sealNames)
                    {
                        signInfo = signInfo + "CN=" + xmlNode.InnerText + ";";

                    }
            }
            return signInfo;
        }

        public List<string> GetSignInfoList(string filename)
        {
            PlugInLib.IPDF pdf = null;
            try
            {
                pdf = new PlugInLib.PDF();
                var str = pdf.GetAllSignInfo(filename);
                BundleActivator.Log.Error("开始检查签章信息" + str);
                str = GetNewPdfSignIngo(str);
                // Splitting keeps the empty piece after the final ';', so "CN=A;CN=B;" gives
                // "CN=A", "CN=B" and "", and a file with no seals gives a single "".
                return str.Split(';').ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                pdf = null;
            }
        }

        public bool MergePdfFile(string sourceFile, string destFile, string mergeInfo)
        {
            IPDF pdf = null;
            try
            {
                pdf = new PDF();
                // Only a return value of exactly 1 counts as success; every other value gives
                // false.
                return pdf.RunMergePdfFile(sourceFile, destFile, mergeInfo) == 1;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                pdf = null;
            }
        }
    }
}
