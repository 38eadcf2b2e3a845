namespace WindowsClient.Presentation.Views
{
    using System;

    /// <summary>
    /// Informacije za ažuriranje Layout-a.
    /// </summary>
    /// <remarks>
    /// Layout se ažurira jedino u slučaju promene <see cref="IView"/> objekta.
    /// </remarks>
    public class ViewLayoutChangedEventArgs : EventArgs
    {
    #region Constructors

        /// <summary>
        /// Inicijalizuje novu instancu klase <see cref="ViewLayoutChangedEventArgs"/>.
        /// </summary>
        public ViewLayoutChangedEventArgs()
        {
        }
    #endregion Constructors
    }
}
