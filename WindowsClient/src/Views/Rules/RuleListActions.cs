/*
 * Builds the rule list's action bar from eight actions, each given a key and a Portuguese caption;
 * localization is then configured and the buttons resized.
 */
using System.Windows;
using System.Windows.Forms;

using WindowsClient.Presentation.Controls;

namespace WindowsClient.Presentation.Views.Rules
{
    // Actions available on rule list.
    public class RuleListActions : DynamicActionBar
    {
        // Initialization.
        public RuleListActions() : base()
        {
            //
            // Actions
            //
            AddAction("Add", "Adicionar");
            AddAction("Clone", "Duplicar");
            AddAction("Remove", "Remover");
            AddAction("MoveFirst", "Primeiro");
            AddAction("MoveUp", "Acima");
            AddAction("MoveDown", "Abaixo");
            AddAction("MoveLast", "Último");
            AddAction("ExportToExcel", "Exportar para o Excel");
            LocalizationProvider.Configure(this);
            // Resizing comes last, after every action has been added and the localization setup is
            // in place.
            this.ResizeButtons();
        }
    }
}
