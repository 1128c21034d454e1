/*
 * Reads the template configuration XML file as UTF-8 once, in the constructor, and keeps the
 * resulting object for every later query. Directory lookups go only one level down, to the
 * children of the first top-level directory, and match on Text with case-sensitive equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using ServiceContract.drarolia.Public;

namespace SolraTra.Template
{
    /// <summary>
    /// 模板配置文件管理器
    /// </summary>
    public class TemplateCofigurationMgr
    {
        #region Fields
        private readonly string _sConfigrationFileName;

        private readonly TemplateConfiguration _templateConfig;
        #endregion

        #region Construct


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="filename"></param>
        public TemplateCofigurationMgr(string filename)
        {
            _sConfigrationFileName = filename;
            // The file is loaded eagerly, so later edits to the file are not seen by this
            // instance.
            _templateConfig = CreateTemplateConfiguration();
        }

        #endregion

        #region private methods
        /// <summary>
        /// 加载模板配置文件
        /// </summary>
        /// <returns></returns>
        private TemplateConfiguration CreateTemplateConfiguration()
        {
            return XmlSerializerHelper.XmlDeserializeFromFile<TemplateConfiguration>(_sConfigrationFileName,
                Encoding.UTF8);
        }

        #endregion   

        #region public methods
        /// <summary>
        /// 获取模板配置文件节点
        /// </summary>
        /// <returns></returns>
        public TemplateConfiguration GetTemplateConfiguration()
        {
            return _templateConfig;
        }

        /// <summary>
        /// 获取模板配置文件目录节点
        /// </summary>
        /// <returns></returns>
        public TemplateDirectorys GetTemplateDirectorys()
        {
            return _templateConfig.Dirs;
        }

        public List<TemplateDirectory> GetTemplateDirectoryList()
        {
            // For example, if Configuration/Directorys holds Directory A containing Directory B
            // and C, this returns [B, C]. Directories beside A are ignored, and with no top-level
            // directory the result is null.
            var ttdir = _templateConfig.Dirs.DirList.FirstOrDefault();
            return ttdir?.Dirs.DirList;
        }

        public TemplateDirectory GetTemplateDirectoryByDirText(string text)
        {
            var temlist = GetTemplateDirectoryList();
            // Returns the first directory whose Text equals the argument, or null when none does.
            return temlist.FirstOrDefault(p => p.Text.Equals(text));

        }

        public List<TemplateElement> GetElementListByDirText(string text)
        {
            var temlist = GetTemplateDirectoryList();
            // Takes the first directory with matching Text. With no match, filter is null and so
            // is the result.
            var filter = temlist.Where(p => p.Text.Equals(text)).ToList().FirstOrDefault();
            return filter?.Elements.ElementList;

        }
        #endregion
    }
}
