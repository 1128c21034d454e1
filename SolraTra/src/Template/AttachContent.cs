/*
 * Keeps live UserControl instances keyed by page token, so a page can be attached once, looked up
 * later and detached. Attaching under a token already in use is ignored. Detaching or fetching an
 * unknown token does nothing or returns null, so callers never get a duplicate-key or missing-key
 * exception from the dictionary.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PMSCommonApi.System;

namespace SolraTra.Template
{
    /// <summary>
    /// 模板文档的附加用户空间服务接口
    /// </summary>
    public class AttachContent : IAttachContent
    {
        #region Fields
       
        /// <summary>
        /// 用户控件列表
        /// </summary>
        IDictionary<string, UserControl> dicUcList = null;
       
        #endregion

        #region Construct
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public AttachContent()
        {
            dicUcList = new Dictionary<string, UserControl>();
        }
       
      
        #endregion

        /// <summary>
        /// 附加用户空间
        /// </summary>
        /// <param name="pageToken"></param>
        /// <param name="userPage"></param>
        public void AttachUcContent(string pageToken, UserControl userPage)
        {
            // The first control registered under a token wins, so to replace it, detach the token
            // first and then attach the new control.
            if (!dicUcList.ContainsKey(pageToken))
            {
                dicUcList.Add(pageToken,userPage);
            }
        }

        /// <summary>
        /// 移除附加用户控件
        /// </summary>
        /// <param name="pageToken"></param>
        public void DetachUcContent(string pageToken)
        {
            if (dicUcList.ContainsKey(pageToken))
            {
                dicUcList.Remove(pageToken);
            }
        }

        /// <summary>
        /// 获取用户空间
        /// </summary>
        /// <param name="pageToken"></param>
        /// <returns></returns>
        public UserControl FetchUcContent(string pageToken)
        {
            if (dicUcList.ContainsKey(pageToken))
            {
                return dicUcList[pageToken];
            }
            else
            {
                // An unknown token returns null rather than throwing, so callers must check the
                // result before using it.
                return null;
            }
        }

       
        public void ClearUcContent()
        {
            dicUcList.Clear();
        }
    }
}
