/*
 * Holds what the page-size selector view renders: its size options, the size requested in the
 * query string, and whether to show the title.
 */
using GALREVAN.Framework.Entities.Metadata;
using GALREVAN.Framework.MvcModules;
using System.Collections.Generic;

namespace GALREVAN.OPACModules.LibraryPageSizeSelect.Models
{
    public class LibraryPageSizeSelectViewModel : ModuleViewModel
    {

        public List<MetaKeyValue> Content { get; set; }

        public string CurrentPageSize { get; set; }
        
        public bool ShowTitle { get; set; }
    }
}
