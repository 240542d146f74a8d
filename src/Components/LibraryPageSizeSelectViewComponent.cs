/*
 * Renders a page-size selector module. It resolves the module from the string passed in and maps
 * it onto the selector's view model. It then fills in the size options and title visibility from
 * the module's configuration, records the size requested in the query string, and renders the
 * module's view.
 */
using Microsoft.AspNetCore.Mvc;
using GALREVAN.Framework.Common;
using GALREVAN.Framework.MvcModules;
using GALREVAN.OPACModules.LibraryPageSizeSelect.Models;
using System;
using System.Threading.Tasks;
using Weikio.PluginFramework.Abstractions;
using GALREVAN.PortalModules.Base.Business;
using GALREVAN.Framework.Entities.Metadata;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace GALREVAN.OPACModules.LibraryPageSizeSelect.Components
{
    public class LibraryPageSizeSelectViewComponent : BaseModuleComponent
    {
        public LibraryPageSizeSelectViewComponent(IServiceProvider serviceProvider,
                                          IPluginCatalog pluginCatalog,
                                          IPortalSettingService portalSettingService,
                                          TenantSettings tenantSetting
            ) : base(serviceProvider, pluginCatalog, portalSettingService, tenantSetting)
        {

        }

        public async override Task<IViewComponentResult> InvokeAsync(string moduleViewModel)
        {
            // Process must run first, because its module supplies both the mapped base fields and
            // the ModuleConfig read below.
            var module = await Process(moduleViewModel);
            var model = module.AutoMap<ModuleViewModel, LibraryPageSizeSelectViewModel>();
            
            // Get and assign the values for the page size options.
            var pageSizes = GetMetaFieldSelectionValues(module.ModuleConfig, "Content");
            
            // Get and assign the values for show title.
            var titleVal = GetMetaFieldValue(module.ModuleConfig, "ShowTitle", "");
            if (!string.IsNullOrEmpty(titleVal))
            {
                // Convert.ToBoolean accepts only "true" or "false" in any case, with surrounding
                // whitespace allowed; any other value, such as "yes" or "1", throws a
                // FormatException.
                model.ShowTitle = Convert.ToBoolean(titleVal);
            }
            else
            {
                // A missing or empty ShowTitle setting shows the title by default.
                model.ShowTitle = true;
            }
            // When no options come back, Content keeps whatever the mapping set.
            if (pageSizes != null)
            {
                model.Content = pageSizes;
            }
            // The StringValues conversion gives null when "size" is missing and joins repeated values
            // with commas, e.g. "?size=10&size=20" gives "10,20".
            model.CurrentPageSize = HttpContext.Request.Query["size"];
            
            string viewPath = GetViewPath(module, "LibraryPageSizeSelect", nameof(LibraryPageSizeSelect) + ".cshtml");
            return View(viewPath, model);
        }
    }
}
