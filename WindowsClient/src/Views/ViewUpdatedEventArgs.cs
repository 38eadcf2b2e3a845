namespace WindowsClient.Presentation.Views
{
    using System;

    /// <summary>
    /// Informacije u slučaju ažuriranja Container-a.
    /// </summary>
    /// <remarks>
    /// Može se javiti u sledećim slučajevima:
    /// <list type="bullet">
    /// <item><description>Ažurira se sadržaj View-a</description></item>
    /// <item><description>Dodaje se novi View</description></item>
    /// <item><description>Hod kroz Context strukturu se zamenjuje <see cref="WindowsClient.Presentation.Controls.IViewContainer.Back"/>
    /// ili <see cref="WindowsClient.Presentation.Controls.IViewContainer.Forward"/>.</description></item>
    /// </list>
    /// </remarks>
    public class ViewUpdatedEventArgs : EventArgs
    {
    #region Constructors

        /// <summary>
        /// Inicijalizuje novu instancu klase <see cref="ViewUpdatedEventArgs"/>.
        /// </summary>
        public ViewUpdatedEventArgs()
        {
        }
    #endregion Constructors
    }
}
