/*
 * Base view model shared by the GUI. It tracks the focused control and lets the view move focus by
 * tag. It receives its dialog, translation and registration services through Unity injection, and
 * runs work on background threads with results sent back to the dispatcher of the calling thread.
 * IsBusy is the shared busy flag: Call sets it around background work, and ContentEnabled and the
 * OK and Save commands are off while it is true. Exceptions end up either in a message box or in
 * ErrorText.
 */
using Prism.Commands;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Types.Contracts;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    /// <summary>
    /// Signature matched by updateFocus in UCBase and WindowBase, so a view can subscribe its
    /// handler to UpdateFocusNew.
    /// </summary>
    public delegate void UpdateFocusEvent(object sender, FocusEventArgs e);

    #region ViewModelBase

    public enum WindowOpenMode
    {
        Add,
        Edit,
        ReadOnly
    }

    public class ViewModelBase : NotificationObject
    {
        #region Event/Handling

        public event UpdateFocusEvent UpdateFocusNew;

        /// <summary>
        /// Ist das Control, welches zuletzt focused war
        /// </summary>
        private object _CurrentlyFocused;
        /// <summary>
        /// The reference comparison prevents repeat notifications. The old tag and content are read
        /// before the field changes because both getters use it, and updateFocusChanged runs last
        /// with those old values.
        /// </summary>
        public object CurrentlyFocused
        {
            get
            {
                return _CurrentlyFocused;
            }
            set
            {
                if(_CurrentlyFocused==value)
                {
                    return;
                }

                string oldTag = this.CurrentlyFocusedTag;
                string oldContent = this.CurrentlyFocusedContent;

                this._CurrentlyFocused = value;

                this.RaisePropertyChanged(() => this.CurrentlyFocused);

                updateFocusChanged(oldTag, oldContent);
            }
        }

        /// <summary>
        /// Value of a RadMaskedTextInput or Text of a TextBox; null for any other control or when
        /// nothing is focused.
        /// </summary>
        protected string CurrentlyFocusedContent
        {
            get
            {
                if (this.CurrentlyFocused is RadMaskedTextInput)
                {
                    return (this.CurrentlyFocused as RadMaskedTextInput).Value;
                }
                if (this.CurrentlyFocused is TextBox)
                {
                    return (this.CurrentlyFocused as TextBox).Text;
                }
                return null;
            }
        }

        /// <summary>
        /// Uses the element's own string Tag and falls back to the Tag of its TemplatedParent when
        /// that is empty, as for a part inside a control template. Returns null for anything that
        /// is not a FrameworkElement.
        /// </summary>
        protected string CurrentlyFocusedTag
        {
            get
            {
                FrameworkElement f = this.CurrentlyFocused as FrameworkElement;
                if(f==null)
                {
                    return null;
                }
                string t = f.Tag as string;
                if(t.IsNullOrEmpty())
                {
                    FrameworkElement p = (this.CurrentlyFocused as FrameworkElement).TemplatedParent as FrameworkElement;
                    if(p!=null)
                    {
                        t=p.Tag as string;
                    }
                }

                return t;
            }
        }
        protected virtual void updateFocusChanged(string oldTag, string oldContent) { } // Optionale Überschreibungsmöglichkeit für ableitende VMs


        /// <summary>
        /// Does nothing without subscribers; the receiving view focuses the element right away or
        /// after it has loaded.
        /// </summary>
        protected void SetFocus(string tag)
        {
            FocusEventArgs e = new FocusEventArgs()
            {
                ElementTag = tag
            };

            if (UpdateFocusNew != null)
            {
                UpdateFocusNew(this, e);
            }
        }

        #endregion

        #region services

        public IMessageBoxService MessageBoxService {get; private set;}
        public ITranslator Translator { get; private set; }
        public IEventSubscriptionsService EventSubscriptionsService {get; private set;}
        public IDisposeableRegistrationService DisposeableRegistrationService { get; private set; }

        [InjectionMethod]
        public void SetServices(IMessageBoxService messageBoxService, ITranslator translator, IEventSubscriptionsService ess, IDisposeableRegistrationService drs)
        {
            MessageBoxService = messageBoxService;
            Translator = translator;
            EventSubscriptionsService = ess;
            DisposeableRegistrationService = drs;

            OnServicesSet();
        }
        protected virtual void OnServicesSet()
        {

        }

        #endregion

        #region Utilities
        /// <summary>
        /// Starts signaled, so the first Call proceeds. Each later Call blocks in WaitOne until the
        /// previous background body signals again, so the background bodies run one at a time.
        /// </summary>
        private EventWaitHandle isBusyEvent = new AutoResetEvent(true);

        /// <summary>
        /// Must be called on the UI thread, because it captures the calling thread's dispatcher to
        /// run gui and exp. back runs on a new thread with IsBusy true, and its result goes to gui
        /// at Input priority. An exception in gui goes to HandleException; an exception in back
        /// resets the busy state and goes to exp.
        /// </summary>
        protected void Call<T>(Func<T> back, Action<T> gui, Action<Exception> exp)
        {
            Dispatcher uidisp = Dispatcher.CurrentDispatcher;
            Thread t = new Thread(() => 
            {
                try
                {
                    isBusyEvent.WaitOne();
                    isBusyEvent.Reset();
                    IsBusy = true;
                    T result = back();
                    IsBusy = false;
                    isBusyEvent.Set();

                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        try
                        {
                            gui(result);
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    isBusyEvent.Set();
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        exp(ex);
                    }));
                }
            });
            t.Start();
        }

        /// <summary>
        /// Same as the three-argument form, but final is queued after gui or exp at the same Input
        /// priority, so it runs after them, even when back threw.
        /// </summary>
        protected void Call<T>(Func<T> back, Action<T> gui, Action<Exception> exp, Action final)
        {
            Dispatcher uidisp = Dispatcher.CurrentDispatcher;
            Thread t = new Thread(() =>
            {
                try
                {
                    isBusyEvent.WaitOne();
                    isBusyEvent.Reset();
                    IsBusy = true;
                    T result = back();
                    IsBusy = false;
                    isBusyEvent.Set();

                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        try
                        {
                            gui(result);
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    isBusyEvent.Set();
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        exp(ex);
                    }));
                }
                finally
                {
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        final();
                    }));
                }
            });
            t.Start();
        }

        /// <summary>
        /// Without an exception callback, failures of back and of gui both go to HandleException.
        /// </summary>
        protected void Call<T>(Func<T> back, Action<T> gui)
        {
            Dispatcher uidisp = Dispatcher.CurrentDispatcher;
            Thread t = new Thread(() =>
            {
                try
                {
                    isBusyEvent.WaitOne();
                    isBusyEvent.Reset();
                    IsBusy = true;
                    T result = back();
                    IsBusy = false;
                    isBusyEvent.Set();

                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        try
                        {
                            gui(result);
                        }
                        catch (Exception ex)
                        {
                            HandleException(ex);
                        }
                    }));
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    isBusyEvent.Set();
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        HandleException(ex);
                    }));
                }
            });
            t.Start();
        }

        /// <summary>
        /// Nothing is sent back to the UI thread on success; only an exception from back is passed
        /// to HandleException there.
        /// </summary>
        protected void Call(Action back)
        {
            Dispatcher uidisp = Dispatcher.CurrentDispatcher;
            Thread t = new Thread(() =>
            {
                try
                {
                    isBusyEvent.WaitOne();
                    isBusyEvent.Reset();
                    IsBusy = true;
                    back();
                    IsBusy = false;
                    isBusyEvent.Set();
                }
                catch (Exception ex)
                {
                    IsBusy = false;
                    isBusyEvent.Set();
                    uidisp.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
                    {
                        HandleException(ex);
                    }));
                }
            });
            t.Start();
        }

        /// <summary>
        /// The event type is also its payload type. When payload is left null, a new instance is
        /// created, published and returned; for example, FireEvent&lt;SomeEvent&gt;(ea) publishes
        /// and returns a new SomeEvent.
        /// </summary>
        protected static TEventType FireEvent<TEventType>(IEventAggregator ea, TEventType payload = default(TEventType)) where TEventType : PubSubEvent<TEventType>, new()
        {
            TEventType ev = ea.GetEvent<TEventType>();
            if (payload == null)
            {
                payload = new TEventType();
            }
            ev.Publish(payload);
            return payload;
        }


        public ViewModelBase()
        {
            // Subscribes to its own PropertyChanged so subclasses can react to their own property
            // changes by overriding Me_PropertyChanged.
            PropertyChanged += Me_PropertyChanged;
        }
        protected virtual void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Default used by HandleException(Exception); when overridden to false, a MessageException
        /// goes to ErrorText instead of a message box.
        /// </summary>
        protected virtual bool HandleExceptionWithMessageBox=>true;
        public string ErrorText
        {
            get
            {
                return _ErrorText;
            }
            set
            {
                if (_ErrorText == value)
                {
                    return;
                }
                _ErrorText = value;
                RaisePropertyChanged(() => ErrorText);
            }
        }

        internal void HandleExceptionFromDelegateCommand(Exception ex)
        {
            HandleException(ex);
        }

        /// <summary>
        /// Behandlung einer Exception ausgehend von einem Aufruf aus dem Gui heraus.
        /// Ist keine MessageBox gewünscht und handelt es sich um eine MessageException,
        /// wird die erste Meldung übersetzt als ErrorText gesetzt, sonst wird die Exception angezeigt.
        /// </summary>
        /// <param name="ex"></param>
        protected virtual void HandleException(Exception ex)
        {
            if (MessageBoxService == null)
                throw new ArgumentNullException("MessageBoxService");

            if (HandleExceptionWithMessageBox==false && ex is MessageException)
            {
                MessageException mex = ex as MessageException;
                // Only the first message is translated; any further messages are not shown.
                this.ErrorText = this.Translator.Translate(mex.Messages.FirstOrDefault());
            }
            else
            {
                this.MessageBoxService.ShowException(ex);
            }
        }
        /// <summary>
        /// The flag replaces HandleExceptionWithMessageBox for this call. A call with only the
        /// exception still resolves to the virtual overload, since C# prefers the candidate without
        /// omitted optional arguments.
        /// </summary>
        protected void HandleException(Exception ex, bool withMessageBox=true)
        {
            if (MessageBoxService == null)
                throw new ArgumentNullException("MessageBoxService");

            if (withMessageBox==false && ex is MessageException)
            {
                MessageException mex = ex as MessageException;
                this.ErrorText = this.Translator.Translate(mex.Messages.FirstOrDefault());
            }
            else
            {
                this.MessageBoxService.ShowException(ex);
            }
        }
        private string _ErrorText;

        /// <summary>
        /// Reads false while busy, even if set true; the setter notifies only when the stored value
        /// changes.
        /// </summary>
        public bool ContentEnabled 
        {
            get
            {
                return this._ContentEnabled && !this.IsBusy;
            }
            set
            {
                if (this._ContentEnabled == value)
                {
                    return;
                }
                this._ContentEnabled = value;
                RaisePropertyChanged(() => ContentEnabled);
            }
        }
        /// <summary>
        /// There is no equality check, so every assignment notifies IsBusy and ContentEnabled and
        /// re-evaluates the OK and Save commands, whose can-execute conditions depend on this flag.
        /// Call assigns it from background threads.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return this.isBusy;
            }
            set
            {
                this.isBusy = value;

                RaisePropertyChanged(() => IsBusy);
                RaisePropertyChanged(() => ContentEnabled);

                if (this.OKCommand != null)
                {
                    this.OKCommand.RaiseCanExecuteChanged();
                }

                if (this.SaveCommand != null)
                {
                    this.SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Computed on the first read and cached in _HasTouchInput, so a touch device attached
        /// later is not detected.
        /// </summary>
        public bool HasTouchInput
        {
            get
            {
                if (this._HasTouchInput.HasValue)
                {
                    return this._HasTouchInput.Value;
                }

                this._HasTouchInput = this.checkHasTouchInput();

                return this._HasTouchInput.Value;
            }
        }

        public bool HasNotTouchInput => this.HasTouchInput == false;

        /// <summary>
        /// True as soon as any tablet device reports the Touch type; false when there are no tablet
        /// devices.
        /// </summary>
        private bool checkHasTouchInput()
        {
            foreach (TabletDevice dev in System.Windows.Input.Tablet.TabletDevices)
            {
                if (dev.Type == TabletDeviceType.Touch)
                {
                    return true;
                }
            }
            return false;
        }

        private bool _ContentEnabled;
        private bool isBusy;
        /// <summary>
        /// Cache for HasTouchInput; null until the first read.
        /// </summary>
        public bool? _HasTouchInput = null;
        #endregion
        /// <summary>
        /// Könnte ggf. zur Deaktivierung der Instanz ohne gleichzeitige Zerstörung verwendet weren
        /// </summary>
        public virtual bool KeepAlive => false;

        public DelegateCommand<Window> OKCommand { get; protected set; }
        /// <summary>
        /// The command receives the Window as its parameter and is disabled while IsBusy is true.
        /// </summary>
        public void CreateOkWindowCommand(Action<Window> executeMethod)
        {
            this.OKCommand = new DelegateCommand<Window>(executeMethod,
                                                    x => !this.IsBusy
                                                   );
        }

        public DelegateCommand SaveCommand { get; protected set; }
        /// <summary>
        /// Disabled while IsBusy is true; the IsBusy setter raises the can-execute change.
        /// </summary>
        public void CreateSaveCommand(Action executeMethod)
        {
            this.SaveCommand = new DelegateCommand(executeMethod,
                                                   () => !IsBusy
                                                  );
        }
    }
    #endregion
}
