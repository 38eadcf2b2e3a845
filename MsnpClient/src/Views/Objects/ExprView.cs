using System;
using System.Windows.Forms;

using WindowsClient.Presentation.Views;

using MilaRo.Plugins.Msnp;
using MsnpClient.Views.Objects.Expr;

namespace MsnpClient.Views.Objects
{
    /// <summary>
    /// Expression screen, with its help topic registered while the view is active.
    /// </summary>
    public class ExprView : ObjectView<ExprHeader, ExprListView, ExprDetailView>
    {
        #region Eventos
        public override void Initialize()
        {
            base.Initialize();

            ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/msn_expressoes.html");
        }

        public override void Terminate()
        {
            // Unregistered before the base teardown, the reverse of the order used in Initialize.
            ParentContainer.UnregisterHelpSupport(this);

            base.Terminate();
        }

        protected override void listView1_ActionAdd(object sender, EventArgs e)
        {
            // A fresh expression opens unsaved in the editor.
            detailView1.EnterView(new object[] { new MsnpExpr() });
        }

        protected override void listView1_ActionClone(object sender, EventArgs e)
        {
            // Cloning needs exactly one selected expression.
            if (listView1.SelectedItemNames.Count == 1)
            {
                // The copy keeps the source's name, so the new entry appears under the same name
                // until it is edited.
                MsnpExpr expr = new MsnpExpr();
                MsnpExpr source = Plugin.Objects[listView1.SelectedItemName] as MsnpExpr;

                expr.Name = source.Name;
                expr.Description = source.Description;

                for( int i = 0; i < source.Count; i++ )
                {
                    object item = source[i];

                    // Items are either nested expressions or expression data, and each goes to the
                    // matching Add overload.
                    if (item is MsnpExpr)
                    {
                        expr.Add((MsnpExpr)item);
                    }
                    else
                    {
                        expr.Add((MsnpExprData)item);
                    }
                }

                detailView1.EnterView(new object[] { expr });
            }
        }
        #endregion
    }
}
