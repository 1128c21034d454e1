/*
 * Performs HTTP calls with HttpWebRequest and WebClient. GetAccessTokenInfo obtains a token that
 * GetEnterpriseDataInfo then passes, with orgId, fileType and organno, to fetch a list as raw JSON
 * text. The remaining methods download a URL's body to a local file or return it as text. The POST
 * methods send an empty body and carry their parameters in the query string. In
 * GetAccessTokenInfo, GetEnterpriseDataInfo, DownLoadFileUseGet and PostDownLoadInfo, a
 * WebException is logged to BundleActivator.log and the method returns null.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using log4net;
using Newtonsoft.Json;
using PMSTBZiXinBiao.Data;
using ServiceContract.drarolia.Public;

namespace PMSTBZiXinBiao.Services
{
    /// <summary>
    /// 帮助类
    /// </summary>
    public static class HttpPostHelper
    {
        /// <summary>
        /// 调用获取accessToke接口
        /// </summary>
        /// <param name="url">                          接口地址 </param>
        /// <param name="grantType">                申请口令 </param>
        /// <param name="orgId">                        机构编号 </param>
        /// <param name="secret">                       验证口令 </param>
        /// <returns>                                         </returns>
        public static string GetAccessTokenInfo(string url, string grantType, string orgId, string secret)
        {
            Stream requestStream;
            // For a url X the request goes to X/api/api/accessToken, followed by the query string
            // built below.
            var action = url + "/api/api/accessToken";
            // Only WebException is caught, so a JSON parse error in the reply reaches the caller.
            try
            {
                var postContent = "?grant_type=" + grantType + "&orgId=" + orgId + "&secret=" + secret;
                var requestInfo = (HttpWebRequest)WebRequest.Create(action + postContent);
                // 3000 ms bounds GetRequestStream and GetResponse; a slower server ends in a
                // WebException with status Timeout, which is logged below.
                requestInfo.Timeout = 3000; // 设置超时时间timeout
                // The body is empty and ContentLength is 0, so the request stream is opened only
                // to complete the POST.
                var content = new byte[0];
                requestInfo.Method = "POST"; // Post请求
                requestInfo.ContentType = "application/x-www-form-urlencoded";
                requestInfo.ContentLength = content.Length;
                requestStream = requestInfo.GetRequestStream();
                // 发送数据
                requestStream.Write(content, 0, content.Length);
                requestStream.Close(); // 关闭流
                // GetResponse throws WebException for HTTP error statuses such as 404 or 500 as
                // well as for network failures, so both end in the catch below.
                var httpWebResponse = (HttpWebResponse)requestInfo.GetResponse();
                var stream = httpWebResponse.GetResponseStream();
                if (stream != null)
                {
                    var streamReader = new StreamReader(stream, Encoding.UTF8);
                    //读取返回值

                    var result = streamReader.ReadToEnd();


                    // The reply must deserialize to AccessTokenResponseMessage; code "1" yields
                    // the token from data, and any other code yields null.
                    var responseMessage = JsonConvert.DeserializeObject<AccessTokenResponseMessage>(result);

                    if (responseMessage.Code.Equals("1"))
                    {
                        return responseMessage.DataNode.AccessToken;
                    }

                    return null;
                }
            }
            catch (WebException webEx)
            {
                BundleActivator.log.Error($"接口地址：{action}\r\n{webEx}");
            }
            return null;
        }

        /// <summary>
        /// 获取返回的列表数据
        /// </summary>
        /// <param name="url">                          请求地址 </param>
        /// <param name="accessToken">              token口令 </param>
        /// <param name="orgId">                        机构编码 </param>
        /// <param name="fileType">                   申请文件 </param>
        /// <param name="organno">                  帐套编号 </param>
        /// <returns>                                         </returns>
        public static string GetEnterpriseDataInfo(string url, string accessToken, string orgId, string fileType,
            string organno)
        {
            Stream requestStream;
            // Uses the same request pattern as GetAccessTokenInfo, but the body text is returned
            // raw instead of parsed.
            var action = url + "/api/api/getFiles";
            try
            {
                var postContent = "?token=" + accessToken + "&orgId=" + orgId + "&fileType=" + fileType + "&organno=" +
                                  organno;

                var requestInfo = (HttpWebRequest)WebRequest.Create(action + postContent);

                requestInfo.Timeout = 3000; // 设置超时时间timeout

                var content = new byte[0];
                requestInfo.Method = "POST"; // Post请求
                requestInfo.ContentType = "application/x-www-form-urlencoded";
                requestInfo.ContentLength = content.Length;
                requestStream = requestInfo.GetRequestStream();
                // 发送数据
                requestStream.Write(content, 0, content.Length);
                requestStream.Close(); // 关闭流
                var httpWebResponse = (HttpWebResponse)requestInfo.GetResponse();
                var stream = httpWebResponse.GetResponseStream();
                if (stream != null)
                {
                    var streamReader = new StreamReader(stream, Encoding.UTF8);
                    //读取返回值
                    var result = streamReader.ReadToEnd();

                    // An empty body is turned into null, so callers see null both for empty
                    // replies and for failed requests.
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }

                    return null;
                }
            }
            catch (WebException webEx)
            {
                BundleActivator.log.Error($"接口地址：{action}\r\n{webEx}");
            }
            return null;
        }




        /// <summary>
        ///  调用文件下载Post接口
        /// </summary>
        /// <param name="url">            请求地址 </param>
        /// <param name="path">          文件本地储存路径 </param>
        /// <returns>                          </returns>
        public static string DownloadFile(string url, string path)
        {
            try
            {
                //获取文件名称及文件类型
                var fileName = CreateFileName(url);
                //根据url直接生成文件流储存为文件
                var client = new WebClient();
                // Sends the process's default Windows credentials, so hosts using integrated
                // authentication can be reached.
                client.Credentials = CredentialCache.DefaultCredentials;
                client.Headers.Add("user-agent",
                    "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                // The download is saved at path as given; the generated fileName is only returned,
                // for the caller to use.
                client.DownloadFile(url, path);
                return fileName;

            }
            catch
            {
                // Any failure, including a url without a dot that breaks CreateFileName, gives an
                // empty string rather than null.
                return "";
            }
        }

        /// <summary>
        ///  生成与文件类型相符的文件名称
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static string CreateFileName(string url)
        {
            var fileName = "";
            //根据文件mime生成对应文件名
            var fileType = url.Substring(url.LastIndexOf(".")).Trim().ToLower();
            var r = new Random();
            // The name is a 17-digit yyyyMMddHHmmssfff timestamp, then a two-digit number from
            // Next(10, 99) in the range 10 to 98, then the extension, giving for example
            // <timestamp>57.pdf.
            fileName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + r.Next(10, 99) + fileType;
            return fileName;

        }


        /// <summary>
        /// 下载文件接口
        /// </summary>
        /// <param name="url">     文件下载地址 </param>
        /// <param name="path">   文件本地存储地址 </param>
        /// <returns>                          </returns>
        public static string DownLoadFileUseGet(string url, string path)
        {
            // A null url becomes empty, which makes WebRequest.Create throw UriFormatException;
            // that is not a WebException, so it reaches the caller.
            var action = url ?? "";
            try
            {
                var requestInfo = (HttpWebRequest)WebRequest.Create(action);
                requestInfo.Timeout = 3000; // 设置超时时间timeout
                requestInfo.Method = "GET"; // Get请求
                requestInfo.ContentType = "application/x-zip-compressed";
                var httpWebResponse = (HttpWebResponse)requestInfo.GetResponse();
                var stream = httpWebResponse.GetResponseStream();
                if (stream != null)
                {
                    using (Stream fs = new FileStream(path, FileMode.Create))
                    {
                        var bt = new byte[1024];
                        var size = stream.Read(bt, 0, bt.Length);
                        // Copies in 1 KB blocks until Read returns 0, which marks the end of the
                        // response body.
                        while (size > 0)
                        {
                            fs.Write(bt, 0, size);
                            size = stream.Read(bt, 0, bt.Length);
                        }
                        stream.Close();
                        fs.Close();
                    }
                }
            }
            catch (WebException webEx)
            {
                BundleActivator.log.Error($"接口地址：{action}\r\n{webEx}");
            }
            // Returns null on every path; success shows only through the file written at path.
            return null;
        }


        public static void DownLoad(string Url, string FileName)
        {


            bool saved = false;
            WebResponse response = null;
            Stream stream = null;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                // No timeout is set here, so the HttpWebRequest default of 100 seconds applies.
                response = request.GetResponse();
                stream = response.GetResponseStream();
                // Responses whose Content-Type starts with "text/", such as an HTML error page,
                // are not saved. All exceptions are caught and logged here, and the caller is not told.
                if (!response.ContentType.ToLower().StartsWith("text/"))
                {
                    saved = SaveBinaryFile(response, FileName);
                    if (!saved)
                    {
                        BundleActivator.log.Error($"接口地址：{Url}\r\n保存文件失败：{FileName}");
                    }
                } 
            }
            catch (Exception err)
            {
                BundleActivator.log.Error($"接口地址：{Url}\r\n{err}");
            }

        }
        /// <summary>
        /// Deletes any file at FileName first, then copies the response body into a new file in 1
        /// KB blocks. Any exception, from the deletion through the copy, makes it return false, and
        /// a partly written file may remain.
        /// </summary>
        private static bool SaveBinaryFile(WebResponse response, string FileName)
        {
            bool saved = true;
            byte[] buffer = new byte[1024];
            try
            {
                if (File.Exists(FileName))
                    File.Delete(FileName);
                Stream outStream = System.IO.File.Create(FileName);
                Stream inStream = response.GetResponseStream();
                int bytesRead;
                do
                {
                    bytesRead = inStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0)
                        outStream.Write(buffer, 0, bytesRead);
                }
                while (bytesRead > 0);
                outStream.Close();
                inStream.Close();
            }
            catch
            {
                saved = false;
            }
            return saved;
        }

        /// <summary>
        /// POSTs an empty body to url and returns the reply text, or null for an empty reply, a
        /// null stream or a logged WebException.
        /// </summary>
        public static string PostDownLoadInfo(string url, string filePath)
        {
            Stream requestStream;
            var action = url ?? "";

            try
            {
                var requestInfo = (HttpWebRequest)WebRequest.Create(action);
                requestInfo.Timeout = 3000; // 设置超时时间timeout
                var content = new byte[0];

                requestInfo.Method = "POST"; // Post请求
                requestInfo.ContentType = "application/x-www-form-urlencoded";
                requestInfo.ContentLength = content.Length;
                requestStream = requestInfo.GetRequestStream();
                // 发送数据
                requestStream.Write(content, 0, content.Length);
                requestStream.Close(); // 关闭流
                var httpWebResponse = (HttpWebResponse)requestInfo.GetResponse();
                var stream = httpWebResponse.GetResponseStream();


                if (stream != null)
                {
                    var streamReader = new StreamReader(stream, Encoding.UTF8);
                    //读取返回值
                    var result = streamReader.ReadToEnd();
                    if (!string.IsNullOrEmpty(result))
                    {
                        return result;
                    }

                    return null;
                }
            }
            catch (WebException webEx)
            {
                BundleActivator.log.Error($"接口地址：{action}\r\n{webEx}");
            }
            return null;
        }
    }
}
