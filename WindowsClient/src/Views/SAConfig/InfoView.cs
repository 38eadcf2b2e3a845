namespace WindowsClient.Presentation.Views.SAConfig
{
    /// <summary>
    /// View que exibe informações sobre o servidor de autenticação.
    /// </summary>
    public partial class InfoView : SinglePanelView<InfoHeader, InfoDetailView>
    {
        /// <summary>
        /// Inicializa um nova instância de um InfoView.
        /// </summary>
        public InfoView()
        {
            // The designer part only creates the component container and sets font-based
            // autoscaling.
            InitializeComponent();
        }
    }
}
