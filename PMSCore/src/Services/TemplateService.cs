/*
 * Keeps one Template instance and fills it whenever TemplateRootPath is set: the path is copied
 * into the template, and the template configuration XML in that folder is deserialised as UTF-8.
 * GetTemplate always returns that same instance, so the root path must be set before its
 * Configuration is read.
 */
using ServiceContract.drarolia;
using ServiceContract.drarolia.Consts;
using ServiceContract.drarolia.Public;
using ServiceContract.drarolia.Template;
using ServiceContract.drarolia.zb.Template;
using System.IO;

namespace PMSCore.Services
{
    class TemplateService : ServiceContract.drarolia.zb.Template.ITemplateService
    {
        private ITemplate Template { get; } = new Template();

        private string _templatePath;
        public string TemplateRootPath { get => (_templatePath); set { _templatePath = value;Template.TemplatePath = value; Template.Configuration = XmlSerializerHelper.XmlDeserializeFromFile<TemplateConfiguration>(Path.Combine(_templatePath, PmsConsts.ZbTemplateFile), System.Text.Encoding.UTF8, true);   } }

        public ITemplate GetTemplate()
        {
            return Template;
        }
    }

    class Template : ServiceContract.drarolia.zb.Template.ITemplate
    {
        public TemplateConfiguration Configuration { get; set; }

        public string TemplatePath { get ; set ; }
    }
}
