/*
 * Answers questions about a PDF file's signatures by opening it in a new signature control on each
 * call and closing it in a finally block. GetSignCount and GetPageNum wrap any failure in a new
 * Exception whose message is the original's full text, while GetSignInfoList logs it and returns
 * an empty list. MergePdfFile does no work and reports success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AxZJGGZYPDFSignatureLib;
using PMSCommonApi.PDF;

namespace PDFReader.RENVARA
{
    class SignatureContext : IPdfContext
    {
        public int GetSignCount(string filename)
        {
            AxZJGGZYPDFPlugInCtrl pdfSignCtrl = null;
            try
            {
                pdfSignCtrl = new AxZJGGZYPDFPlugInCtrl();
                pdfSignCtrl.Ep_OpenFile(filename, "", "");
                return pdfSignCtrl.Ep_GetSignatureCount();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                // Runs whether the open succeeded or not; the null check covers a failed
                // constructor.
                pdfSignCtrl?.Ep_CloseFile();
            }
        }

        public int GetPageNum(string filename)
        {
            AxZJGGZYPDFPlugInCtrl pdfSignCtrl = null;
            try
            {
                pdfSignCtrl = new AxZJGGZYPDFPlugInCtrl();
                pdfSignCtrl.Ep_OpenFile(filename, "", "");
                return pdfSignCtrl.Ep_GetPageCount();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.ToString());
            }
            finally
            {
                pdfSignCtrl?.Ep_CloseFile();
            }
        }

        /// <summary>
        /// Turns signature XML into CN entries:
        /// &lt;signatures&gt;&lt;signInfo&gt;&lt;sealName&gt;A&lt;/sealName&gt;&lt;/signInfo&gt;&lt;signInfo&gt;&lt;sealName&gt;B&lt;/sealName&gt;&lt;/signInfo&gt;&lt;/signatures&gt;
        /// yields CN=A;CN=B;, and an empty string yields an empty string. Input that is not XML
        /// makes LoadXml throw.
        /// </summary>
        private string GetNewPdfSignIngo(string aFilValue)
        {
            string pAllSignInfo = "";
            if (aFilValue != "")
            {
                string pSignInfo = aFilValue ?? "";
                XmlDocument oDoc = new XmlDocument();
                oDoc.LoadXml(pSignInfo);
                XmlNodeList sealNames = oDoc.SelectNodes("/signatures/signInfo/sealName");
                if (sealNames != null)
                    foreach (XmlNode node in sealNames)
                    {
                        pAllSignInfo += @"CN=" + node.InnerText + @";";
                    }
            }
            return pAllSignInfo;
        }

        public List<string> GetSignInfoList(string filename)
        {
            AxZJGGZYPDFPlugInCtrl pdfSignCtrl = null;
            try
            {
                pdfSignCtrl = new AxZJGGZYPDFPlugInCtrl();
                ((System.ComponentModel.ISupportInitialize)(pdfSignCtrl)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(pdfSignCtrl)).EndInit();
                pdfSignCtrl = new AxZJGGZYPDFPlugInCtrl();
                //打开电子签章文件
                pdfSignCtrl.Ep_OpenFile(filename, "", "");
                //获取签章详细信息
                string info = pdfSignCtrl.Ep_GetSignatureData();

                info = GetNewPdfSignIngo(info);
                // Every entry ends in ';', so the list ends with an empty string: CN=A;CN=B;
                // becomes CN=A, CN=B and an empty entry, and no signatures give a single empty
                // entry.
                return info.Split(';').ToList();
            }
            catch (Exception ex)
            {
                BundleActivator.Log.Error(ex);
                return new List<string>();
            }
            finally
            {
                 pdfSignCtrl?.Ep_CloseFile();
            }
        }

        public bool MergePdfFile(string sourceFile, string destFile, string mergeInfo)
        {
            return true;
        }
    }
}
