// Stand-in for .NET Framework's PluralizationService (System.Data.Entity.Design.dll): hands on to EF6's English pluralizer.
using System.Data.Entity.Infrastructure.Pluralization;
using System.Globalization;

namespace System.Data.Entity.Design.PluralizationServices
{
    internal class PluralizationService
    {
        private readonly EnglishPluralizationService _english = new EnglishPluralizationService();

        public static PluralizationService CreateService(CultureInfo culture)
        {
            // The culture is ignored here, whereas the real service throws for any non-English
            // culture.
            return new PluralizationService();
        }

        public string Pluralize(string word)
        {
            return _english.Pluralize(word);
        }
    }
}
