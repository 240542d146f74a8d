/*
 * Runs the page through an in-memory test server, choosing the module file per test.
 */
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace GALREVAN.OPACModules.LibraryPageSizeSelect.Tests
{
    public class PageTests
    {
        private static Task<string> GetPage(string module, string query)
        {
            // The "Module" setting is the one the root route reads, so a relative name resolves
            // under the content root.
            var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(builder => builder.UseSetting("Module", module));
            return factory.CreateClient().GetStringAsync("/" + query);
        }

        [Fact]
        public async Task PageShowsTitleAndOptionsWithQuerySizeSelected()
        {
            var page = await GetPage("module.json", "?size=20");

            Assert.Contains("<h2>Page size</h2>", page);
            Assert.Contains("<option value=\"10\">10 per page</option>", page);
            Assert.Contains("<option value=\"20\" selected=\"selected\">20 per page</option>", page);
        }

        [Fact]
        public async Task ShowTitleFalseHidesTitle()
        {
            // Path.Combine returns an absolute second path unchanged, so the route reads this temp
            // file directly.
            var module = Path.GetTempFileName();
            // ShowTitle is written as a JSON string.
            File.WriteAllText(module, "{\"Title\":\"Page size\",\"ModuleConfig\":{\"ShowTitle\":\"false\"}}");

            Assert.DoesNotContain("Page size", await GetPage(module, ""));
        }
    }
}
