namespace MsnpClient.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("MsnpClient.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        private static System.Drawing.Bitmap GetBitmap(string name)
        {
            return (System.Drawing.Bitmap)ResourceManager.GetObject(name, resourceCulture);
        }

        internal static System.Drawing.Bitmap ajuda_auxilio_usuario { get { return GetBitmap("ajuda_auxilio_usuario"); } }
        internal static System.Drawing.Bitmap ajuda_tela_inicial { get { return GetBitmap("ajuda_tela_inicial"); } }
        internal static System.Drawing.Bitmap ajuda_website { get { return GetBitmap("ajuda_website"); } }
        internal static System.Drawing.Bitmap alertas_e_notificacoes { get { return GetBitmap("alertas_e_notificacoes"); } }
        internal static System.Drawing.Bitmap atividades_alertas { get { return GetBitmap("atividades_alertas"); } }
        internal static System.Drawing.Bitmap atividades_estatisticas { get { return GetBitmap("atividades_estatisticas"); } }
        internal static System.Drawing.Bitmap atividades_monitoramento { get { return GetBitmap("atividades_monitoramento"); } }
        internal static System.Drawing.Bitmap atividades_painel { get { return GetBitmap("atividades_painel"); } }
        internal static System.Drawing.Bitmap atividades_relatorios { get { return GetBitmap("atividades_relatorios"); } }
        internal static System.Drawing.Bitmap botao_move { get { return GetBitmap("botao_move"); } }
        internal static System.Drawing.Bitmap botao_move_todos { get { return GetBitmap("botao_move_todos"); } }
        internal static System.Drawing.Bitmap botao_remove { get { return GetBitmap("botao_remove"); } }
        internal static System.Drawing.Bitmap botao_remove_todos { get { return GetBitmap("botao_remove_todos"); } }
        internal static System.Drawing.Bitmap config_avancadas { get { return GetBitmap("config_avancadas"); } }
        internal static System.Drawing.Bitmap config_usuarios { get { return GetBitmap("config_usuarios"); } }
        internal static System.Drawing.Bitmap configuracoes_avisos { get { return GetBitmap("configuracoes_avisos"); } }
        internal static System.Drawing.Bitmap configuracoes_bloqueios { get { return GetBitmap("configuracoes_bloqueios"); } }
        internal static System.Drawing.Bitmap configuracoes_tempos { get { return GetBitmap("configuracoes_tempos"); } }
        internal static System.Drawing.Bitmap configuracoes_todo { get { return GetBitmap("configuracoes_todo"); } }
        internal static System.Drawing.Bitmap gerenciamento_relacoes { get { return GetBitmap("gerenciamento_relacoes"); } }
        internal static System.Drawing.Bitmap grupos_gerenciamento { get { return GetBitmap("grupos_gerenciamento"); } }
        internal static System.Drawing.Bitmap ico_bloqueado { get { return GetBitmap("ico_bloqueado"); } }
        internal static System.Drawing.Bitmap ico_bloqueado_off { get { return GetBitmap("ico_bloqueado_off"); } }
        internal static System.Drawing.Bitmap ico_conversa { get { return GetBitmap("ico_conversa"); } }
        internal static System.Drawing.Bitmap ico_conversa_off { get { return GetBitmap("ico_conversa_off"); } }
        internal static System.Drawing.Bitmap ico_licenciamento { get { return GetBitmap("ico_licenciamento"); } }
        internal static System.Drawing.Bitmap pessoas_contatos { get { return GetBitmap("pessoas_contatos"); } }
        internal static System.Drawing.Bitmap pessoas_perfis { get { return GetBitmap("pessoas_perfis"); } }
        internal static System.Drawing.Bitmap pessoas_usuarios { get { return GetBitmap("pessoas_usuarios"); } }
        internal static System.Drawing.Bitmap regras_expressoes { get { return GetBitmap("regras_expressoes"); } }
        internal static System.Drawing.Bitmap regras_horarios { get { return GetBitmap("regras_horarios"); } }
        internal static System.Drawing.Bitmap regras_recursos { get { return GetBitmap("regras_recursos"); } }
        internal static System.Drawing.Bitmap regras_setores { get { return GetBitmap("regras_setores"); } }
        internal static System.Drawing.Bitmap setores { get { return GetBitmap("setores"); } }
        internal static System.Drawing.Bitmap toolbar_msn { get { return GetBitmap("toolbar_msn"); } }

        internal static System.Drawing.Icon norlalor
        {
            get
            {
                object icon = ResourceManager.GetObject("norlalor", resourceCulture);
                return (System.Drawing.Icon)icon;
            }
        }
    }
}
