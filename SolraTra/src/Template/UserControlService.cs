/*
 * Registry that maps a module token to a control Type and builds new control instances from it on
 * request. RegisterModule and UnRegisterModule edit the map. CreateModule looks the token up and
 * creates an instance through reflection. When the result implements IPmsUserControl, it is
 * stamped with the token, label, reference and description it was created for. Each CreateModule
 * call returns a new instance, and nothing is cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SolraTra.Template
{
    /// <summary>
    /// 自定义用户控件管理类,保存自定义用户控件的实例
    /// </summary>
    class UserControlService : PMSCommonApi.System.IUserControlServer
    {
        #region Fields
        /// <summary>
        /// 自定义用户控件容器
        /// </summary>
        private Dictionary<string, Type> Repository { get; set; }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public UserControlService()
        {
            Repository = new Dictionary<string, Type>();
        }
        #endregion
        /// <summary>
        /// 在容器中注册自定义用户控件
        /// </summary>
        /// <param name="aModuleToken"></param>
        /// <param name="t"></param>
        public void RegisterModule(string aModuleToken, Type t)
        {
            // Dictionary.Add throws ArgumentException for a token that is already registered, so
            // unregister the token first to bind it to another type.
            Repository.Add(aModuleToken, t);
        }

        /// <summary>
        /// 在容器中移除自定义用户控件
        /// </summary>
        /// <param name="aModuleToken"></param>
        public void UnRegisterModule(string aModuleToken)
        {
            Repository.Remove(aModuleToken);
        }

        /// <summary>
        /// 获取注册的自定义用户控件的数量
        /// </summary>
        /// <returns></returns>
        public int GetModuleCount()
        {
            return Repository.Count;
        }

        /// <summary>
        /// 获取自定义用户控件的标识
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string GetModuleToken(int index)
        {
            // Valid indexes run from 0 to GetModuleCount() - 1, and ElementAt throws outside that
            // range.
            return Repository.Keys.ElementAt(index);
        }

        /// <summary>
        /// 根据自定义用户控件的标识创建用户控件
        /// </summary>
        /// <param name="aModuleToken"></param>
        /// <param name="aModuleLabel"></param>
        /// <param name="aModuleRef"></param>
        /// <param name="aModuleDescription"></param>
        /// <returns></returns>
        public PMSCommonApi.System.IPmsUserControl CreateModule(string aModuleToken, string aModuleLabel, string aModuleRef, string aModuleDescription="")
        {
            // An unregistered token throws KeyNotFoundException here.
            Type type = Repository[aModuleToken];          
            // CreateInstance resolves the type by its full name inside its own assembly and needs
            // a public parameterless constructor. An instance that does not implement
            // IPmsUserControl makes the method return null.
            object obj = type.Assembly.CreateInstance(type.ToString());
            var control = obj as PMSCommonApi.System.IPmsUserControl;
            if (control != null)
            {
                control.Token = aModuleToken;
                control.Label = aModuleLabel;
                control.Ref = aModuleRef;
                control.Desc = aModuleDescription;
            }
            return control;
        }


    }
}
