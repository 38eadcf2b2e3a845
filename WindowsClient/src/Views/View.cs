/*
 * Defines the view contract: Initialize and Terminate, entering with and leaving with object[]
 * parameters, refresh and reset, a validity check, server attachment, update and layout events,
 * the owning IViewContainer and a title. TaskHandler is the parameterless callback that
 * WrapServerCall takes for the task and for its error path.
 */
using System.Windows.Forms;
using MilaRo;

namespace WindowsClient.Presentation.Views
{
    public delegate void ViewUpdatedEventHandler(object sender, ViewUpdatedEventArgs e);
    public delegate void ViewLayoutChangedEventHandler(object sender, ViewLayoutChangedEventArgs e);

    public delegate void TaskHandler();

    public interface IView
    {
        void Initialize();
        void Terminate();

        void EnterView(object[] parameters);
        object[] LeaveView();

        void RefreshView();
        void ResetView();

        bool IsValid();

        void AttachToServer(RemoteServer connection);

        event ViewUpdatedEventHandler ViewUpdated;
        event ViewLayoutChangedEventHandler ViewLayoutChanged;

        IViewContainer ParentContainer { get; }

        string Title { get; }

        void FilterChanged();
    }
}
