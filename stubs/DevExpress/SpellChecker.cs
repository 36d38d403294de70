// Stands in for DevExpress XtraSpellChecker, written from the project's callers only: a plain
// stand-in that keeps its settings and dictionaries; checking finds no errors and changes nothing.
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public class SpellCheckerOpenOfficeDictionary
    {
        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }
        public CultureInfo Culture { get; set; }
    }

    public class DictionaryCollection : Collection<SpellCheckerOpenOfficeDictionary>
    {
    }

    public class SpellChecker : Component
    {
        public SpellChecker()
        {
        }

        public SpellChecker(IContainer container)
        {
            container.Add(this);
        }

        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public CultureInfo Culture { get; set; } = CultureInfo.CurrentCulture;
        public SpellCheckMode SpellCheckMode { get; set; }
        public Control ParentContainer { get; set; }

        public void Check(Control control)
        {
        }

        public void CheckContainer()
        {
        }
    }
}
