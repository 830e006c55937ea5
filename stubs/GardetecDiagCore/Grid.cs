// Stand-in for the Gardetec.Diag host framework: the grid base types that 053 derives from.
namespace Interfaces
{
    public interface ITranslate { string Translate(string text); }
}

namespace Gardetec.Diag.Framework.Grid
{
    public class ShFont { }
    public class DbLang { }

    public class Url
    {
        public string Address { get; set; }
        public override string ToString() { return Address; }
    }

    public class Header
    {
        public string Text { get; set; }
        public ShFont Font { get; set; }
        public Header() { }
        public Header(string text) { Text = text; }
        public Header(string text, ShFont shFont) { Text = text; Font = shFont; }
    }

    public class TextCell
    {
        public string Text { get; set; }
        public TextCell() { }
        public TextCell(string text) { Text = text; }
        public virtual string GetCellText(DbLang local, DbLang sdb, Interfaces.ITranslate translate) { return translate == null ? Text : translate.Translate(Text); }
    }
}
