using ServiceContract.drarolia.Template;

namespace ServiceContract.drarolia.zb.Template
{
    /// <summary>
    /// 工程模板服务：TemplateRootPath 下的模板配置
    /// </summary>
    public interface ITemplateService
    {
        /// <summary>
        /// Settable through the interface, so any caller can point the service at another root
        /// after it is created.
        /// </summary>
        string TemplateRootPath { get; set; }

        ITemplate GetTemplate();
    }

    public interface ITemplate
    {
        TemplateConfiguration Configuration { get; set; }

        string TemplatePath { get; set; }
    }
}
