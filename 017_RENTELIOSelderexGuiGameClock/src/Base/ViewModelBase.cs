/*
 * Shared base for the clock's view models. It keeps a busy flag with change notification and runs
 * work off the UI thread through the Call overloads, sending results and errors back to the
 * dispatcher captured when Call is made. For Prism region navigation it always accepts the
 * request, matches any target and does not keep views alive.
 */
using System;
using Prism.Regions;
using System.Windows;
using System.Windows.Threading;
using System.Threading;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.GameClock.Base
{
    /// <summary>
    /// Specialize viewModelBase used for the GameClock.
    /// </summary>
    public abstract class ViewModelBase : NotificationObject, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime
    {
        
        #region fields
        private bool _IsBusy = false;
        #endregion

        public ViewModelBase()
        {
            // Subscribing to its own event lets subclasses react to any of their property changes
            // by overriding Me_PropertyChanged, which does nothing here.
            this.PropertyChanged += Me_PropertyChanged;
        }

        protected virtual void Me_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Handle exceptions.
        /// </summary>
        protected virtual void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message, "An error has occured");
        }

        /// <summary>
        /// Busy indicator property
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this._IsBusy;
            }
            set
            {
                // Setting the same value again raises no notification.
                if (this._IsBusy == value)
                {
                    return;
                }
                this._IsBusy = value;
                this.RaisePropertyChanged(() => this.IsBusy);
            }
        }

        /// <summary>
        /// Slightly convoluted way to set busy and invoke a update on the current thread
        /// </summary>
        protected void Call<T>(Func<T> f, Action<T> a, Action<Exception> e)
        {
            // CurrentDispatcher is read on the calling thread, so Call must be started from the UI
            // thread for a and e to run there.
            Dispatcher uidisp = Dispatcher.CurrentDispatcher;
            this.IsBusy = true;
            // Each call starts a new thread that runs f. On success, a is queued on the captured
            // dispatcher; if f throws, the exception is passed to e instead; an exception thrown
            // inside a goes to HandleException.
            Thread t = new Thread(() =>
            {
                try
                {
                    T x = f();
                    this.IsBusy = false;
                    uidisp.BeginInvoke(DispatcherPriority.Input, (ThreadStart)delegate
                    {
                        try
                        {
                            a(x);
                        }
                        catch (Exception ex1)
                        {
                            this.HandleException(ex1);
                        }
                    });
                }
                catch (Exception ex)
                {
                    uidisp.BeginInvoke(DispatcherPriority.Input, (ThreadStart)delegate
                    {
                        e(ex);
                    });
                }
                finally
                {
                    // Clears the flag whatever the outcome; on success it was already cleared
                    // before a was queued.
                    this.IsBusy = false;
                }
            });
            t.Start();
        }

        protected void Call<T>(Func<T> f, Action<T> a)
        {
            // Errors from f are shown through HandleException.
            this.Call<T>(f, a, (ex) => { this.HandleException(ex); });
        }

        protected void Call(Action a)
        {
            // Wraps a void action so it runs on the worker thread with no completion step.
            this.Call<bool>(() => { a(); return true; }, (ba) => { });
        }

        #region IRegionMemberLifetime
        public bool KeepAlive
        {
            // False lets Prism remove the view from its region once it is navigated away from.
            get { return false; }
        }
        #endregion

        #region IConfirmNavigationRequest
        public virtual void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // Always approves the request; override to veto or defer navigation.
            continuationCallback(true);
        }
        #endregion

        #region INavigationAware
        public virtual bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // True makes Prism reuse an existing instance for any navigation request to this view.
            return true;
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        #endregion
    }

}
