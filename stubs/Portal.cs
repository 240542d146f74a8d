// Stand-in for the portal page that holds this module and the frameworks it derives from.
using GALREVAN.Framework.Common;
using GALREVAN.Framework.Entities.Metadata;
using GALREVAN.PortalModules.Base.Business;
using Microsoft.AspNetCore.Mvc;
using System.Text.Json;
using System.Text.Json.Nodes;
using Weikio.PluginFramework.Abstractions;

// Runs a minimal web host whose root route reads the module JSON file named by the "Module"
// setting, or module.json by default, from the content root. It passes that raw text to the
// LibraryPageSizeSelect view component. The base component can deserialize the text into a title
// and a config object and read string or key-value fields from that config.
var builder = WebApplication.CreateBuilder(args);
builder.Services.AddMvc();
builder.Services.AddSingleton<IPluginCatalog, PluginCatalog>();
builder.Services.AddSingleton<IPortalSettingService, PortalSettingService>();
builder.Services.AddSingleton<TenantSettings>();
var app = builder.Build();
app.MapControllers();
app.Run();

public class PageController : Controller
{
    [HttpGet("/")]
    public IActionResult Index([FromServices] IConfiguration configuration, [FromServices] IWebHostEnvironment environment)
    {
        var module = System.IO.File.ReadAllText(Path.Combine(environment.ContentRootPath, configuration["Module"] ?? "module.json"));
        return ViewComponent("LibraryPageSizeSelect", new { moduleViewModel = module });
    }
}

namespace Weikio.PluginFramework.Abstractions
{
    public interface IPluginCatalog
    {
    }

    public class PluginCatalog : IPluginCatalog
    {
    }
}

namespace GALREVAN.PortalModules.Base.Business
{
    public interface IPortalSettingService
    {
    }

    public class PortalSettingService : IPortalSettingService
    {
    }
}

namespace GALREVAN.Framework.Entities.Metadata
{
    public class MetaKeyValue
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}

namespace GALREVAN.Framework.Common
{
    public class TenantSettings
    {
    }

    public static class MappingExtensions
    {
        public static TDestination AutoMap<TSource, TDestination>(this TSource source) where TDestination : new()
        {
            var destination = new TDestination();
            foreach (var property in typeof(TSource).GetProperties())
            {
                typeof(TDestination).GetProperty(property.Name)?.SetValue(destination, property.GetValue(source));
            }
            return destination;
        }
    }
}

namespace GALREVAN.Framework.MvcModules
{
    public class ModuleViewModel
    {
        public string Title { get; set; }

        public JsonObject ModuleConfig { get; set; }
    }

    public abstract class BaseModuleComponent : ViewComponent
    {
        public BaseModuleComponent(IServiceProvider serviceProvider, IPluginCatalog pluginCatalog, IPortalSettingService portalSettingService, TenantSettings tenantSetting)
        {
        }

        public abstract Task<IViewComponentResult> InvokeAsync(string moduleViewModel);

        protected Task<ModuleViewModel> Process(string moduleViewModel) =>
            Task.FromResult(JsonSerializer.Deserialize<ModuleViewModel>(moduleViewModel));

        protected string GetMetaFieldValue(JsonObject config, string name, string defaultValue) =>
            config[name]?.GetValue<string>() ?? defaultValue;

        protected List<MetaKeyValue> GetMetaFieldSelectionValues(JsonObject config, string name) =>
            config[name]?.Deserialize<List<MetaKeyValue>>();

        protected string GetViewPath(ModuleViewModel module, string moduleName, string viewName) =>
            $"~/Views/{moduleName}/{viewName}";
    }
}
