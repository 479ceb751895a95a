// Stand-in for the Vexe framework (namespace Vexe.Runtime.Types): its inspector attributes, kept as
// plain markers that hold their arguments. Nothing draws an inspector here.
using System;

namespace Vexe.Runtime.Types
{
    // Options of a list drawn by Display.
    [Flags]
    public enum Seq
    {
        None = 0,
        Readonly = 1,
        LineNumbers = 2,
        PerItemRemove = 4,
        PerItemDuplicate = 8,
        Filter = 16,
        GuiBox = 32,
        UniqueItems = 64,
    }

    // Options of a dictionary drawn by Display.
    [Flags]
    public enum Dict
    {
        None = 0,
        Readonly = 1,
        EditInSPE = 2,
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class ShowAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All)]
    public class HideAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class SerializeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DontSerializeAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class CommentAttribute : Attribute
    {
        public CommentAttribute(string comment)
            : this(0, comment)
        {
        }

        public CommentAttribute(int type, string comment)
        {
            Type = type;
            Comment = comment;
        }

        public int Type { get; private set; }
        public string Comment { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class WhitespaceAttribute : Attribute
    {
        public WhitespaceAttribute()
        {
        }

        public WhitespaceAttribute(int id)
        {
            Id = id;
        }

        public int Id { get; private set; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PopupAttribute : Attribute
    {
        // Either the choices themselves or the name of a member that gives them.
        public PopupAttribute(params string[] values)
        {
            Values = values;
        }

        public string[] Values { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class DisplayAttribute : Attribute
    {
        public DisplayAttribute(Seq seqOptions)
        {
            SeqOptions = seqOptions;
        }

        public DisplayAttribute(Dict dictOptions)
        {
            DictOptions = dictOptions;
        }

        public Seq SeqOptions { get; private set; }
        public Dict DictOptions { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class HeaderVFWAttribute : Attribute
    {
        public HeaderVFWAttribute(string text)
            : this(0, text)
        {
        }

        public HeaderVFWAttribute(int level, string text)
        {
            Level = level;
            Text = text;
        }

        public int Level { get; private set; }
        public string Text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Method)]
    public class TooltipVFWAttribute : Attribute
    {
        public TooltipVFWAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class fSliderAttribute : Attribute
    {
        public fSliderAttribute(float left, float right)
        {
            Left = left;
            Right = right;
        }

        public float Left { get; private set; }
        public float Right { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class iSliderAttribute : Attribute
    {
        public iSliderAttribute(int left, int right)
        {
            Left = left;
            Right = right;
        }

        public int Left { get; private set; }
        public int Right { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class iMinAttribute : Attribute
    {
        public iMinAttribute(int min)
        {
            Min = min;
        }

        public int Min { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class iMaxAttribute : Attribute
    {
        public iMaxAttribute(int max)
        {
            Max = max;
        }

        public int Max { get; private set; }
    }

    // The attributes after it apply to each element of a list rather than to the list.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PerItemAttribute : Attribute
    {
    }

    // The attributes after it apply to each value of a dictionary.
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class PerValueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class OnChangedAttribute : Attribute
    {
        public OnChangedAttribute(string call)
        {
            Call = call;
        }

        public string Call { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class EnumMaskAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class InlineAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class ParagraphAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class DefineCategoryAttribute : Attribute
    {
        public DefineCategoryAttribute(string name, float displayOrder = 0f, float fade = 0f)
        {
            Name = name;
            DisplayOrder = displayOrder;
            Fade = fade;
        }

        public string Name { get; private set; }
        public float DisplayOrder { get; private set; }
        public float Fade { get; private set; }
        public bool AlwaysHideHeader { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DefineCategoriesAttribute : Attribute
    {
        public DefineCategoriesAttribute(params string[] names)
        {
            Names = names;
        }

        public string[] Names { get; private set; }
    }
}
