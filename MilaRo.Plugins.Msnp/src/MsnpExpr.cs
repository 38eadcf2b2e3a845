using System;
using System.Collections.Generic;
using System.Xml;

namespace MilaRo.Plugins.Msnp
{
    /// <summary>
    /// An expression entry. Its literal text is "type:modifiers:literal", e.g. "glob:ignorecase,body:*.exe";
    /// the server keeps it as &lt;expr&gt;text&lt;/expr&gt;.
    /// </summary>
    public class MsnpExprData : IRelationObjectData
    {
        public MsnpExprData()
        {
            Literal = "";
            Body = true;
        }

        public MsnpExprData(XmlElement node) : this()
        {
            if (node == null)
                return;
            string[] parts = node.InnerText.Split(new char[] { ':' }, 3);
            Type = (ExprType)Enum.Parse(typeof(ExprType), parts[0], true);
            Body = false;
            foreach (string modifier in parts[1].Split(','))
            {
                if (modifier == "")
                    continue;
                switch ((ExprModifier)Enum.Parse(typeof(ExprModifier), modifier, true))
                {
                    case ExprModifier.Ignorecase: IgnoreCase = true; break;
                    case ExprModifier.Newline: NewLine = true; break;
                    case ExprModifier.Inverse: Inverse = true; break;
                    case ExprModifier.Body: Body = true; break;
                    case ExprModifier.Header: Header = true; break;
                    case ExprModifier.FileName: FileName = true; break;
                }
            }
            Literal = parts[2];
        }

        public ExprType Type { get; set; }
        public string Literal { get; set; }
        public bool IgnoreCase { get; set; }
        public bool NewLine { get; set; }
        public bool Inverse { get; set; }
        public bool Body { get; set; }
        public bool Header { get; set; }
        public bool FileName { get; set; }

        public override string ToString()
        {
            List<string> modifiers = new List<string>();
            if (IgnoreCase) modifiers.Add("ignorecase");
            if (NewLine) modifiers.Add("newline");
            if (Inverse) modifiers.Add("inverse");
            if (Body) modifiers.Add("body");
            if (Header) modifiers.Add("header");
            if (FileName) modifiers.Add("filename");
            return Type.ToString().ToLower() + ":" + string.Join(",", modifiers.ToArray()) + ":" + Literal;
        }
    }

    public class MsnpExpr : MsnpRelationObject
    {
        public MsnpExpr() { }
        public MsnpExpr(string name) : base(name) { }

        public override MsnpObjectTypes MsnpType
        {
            get { return MsnpObjectTypes.Expr; }
        }

        protected override IRelationObjectData CreateDataInstance(XmlElement item)
        {
            return new MsnpExprData(item.ChildNodes[0] as XmlElement);
        }

        public void Add(MsnpExprData item)
        {
            AddLiteral(item.ToString());
            AddEntry(item, "data");
        }

        public void Add(MsnpExpr item)
        {
            SendObjectRegister(item);
            base.Add(item.Name);
            AddEntry(item, "indirect");
        }

        public void Remove(MsnpExprData item)
        {
            Remove(item.ToString());
        }

        public void Remove(string literal)
        {
            DeleteLiteral(literal);
            if (!IsAttached)
                RemoveEntry(literal);
        }

        public void Remove(MsnpExpr item)
        {
            Delete(item.Name);
            if (!IsAttached)
                RemoveEntry(item.Name);
        }
    }

    /// <summary>The IM features an entry allows; its literal text is the lower-case flag names.</summary>
    public class MsnpImBitmapData : IRelationObjectData
    {
        public MsnpImBitmapData() { }

        public MsnpImBitmapData(XmlElement node)
        {
            if (node != null)
                ACL = (MsnpImBitmapType)Enum.Parse(typeof(MsnpImBitmapType), node.InnerText, true);
        }

        public MsnpImBitmapType ACL { get; set; }

        public override string ToString()
        {
            // Flag names may come with a "None, " or "Default, " prefix (the zero members), as
            // ImbitmapDetailView also finds; the literal leaves it out.
            return ACL.ToString().ToLower().Replace("none, ", "").Replace("default, ", "").Replace(" ", "");
        }
    }

    public class MsnpImBitmap : MsnpRelationObject
    {
        public MsnpImBitmap() { }
        public MsnpImBitmap(string name) : base(name) { }

        public override MsnpObjectTypes MsnpType
        {
            get { return MsnpObjectTypes.ImBitmap; }
        }

        protected override IRelationObjectData CreateDataInstance(XmlElement item)
        {
            return new MsnpImBitmapData(item.ChildNodes[0] as XmlElement);
        }

        public void Add(MsnpImBitmapData item)
        {
            AddLiteral(item.ToString());
            AddEntry(item, "data");
        }

        public void Add(MsnpImBitmap item)
        {
            SendObjectRegister(item);
            base.Add(item.Name);
            AddEntry(item, "indirect");
        }

        public void Remove(MsnpImBitmapData item)
        {
            DeleteLiteral(item.ToString());
            if (!IsAttached)
                RemoveEntry(item.ToString());
        }

        public void Remove(MsnpImBitmap item)
        {
            Delete(item.Name);
            if (!IsAttached)
                RemoveEntry(item.Name);
        }
    }
}
