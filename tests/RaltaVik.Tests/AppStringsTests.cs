using System.Globalization;
using System.Linq;
using System.Reflection;
using SDTranslation.Strings;

namespace RaltaVik.Tests
{
    public class AppStringsTests
    {
        private static readonly CultureInfo English = CultureInfo.GetCultureInfo("en-US");
        private static readonly CultureInfo German = CultureInfo.GetCultureInfo("de-DE");

        [Fact]
        public void Every_text_exists_in_English_and_German()
        {
            var properties = typeof(AppStrings).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).ToList();
            var saved = AppStrings.Culture;
            try
            {
                foreach (var culture in new[] { English, German })
                {
                    AppStrings.Culture = culture;
                    foreach (var property in properties)
                        Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), culture + " " + property.Name);
                }
                AppStrings.Culture = German;
                Assert.Equal("Einstellungen", AppStrings.Settings);
                AppStrings.Culture = English;
                Assert.Equal("Settings", AppStrings.Settings);
            }
            finally
            {
                AppStrings.Culture = saved;
            }
        }
    }
}
