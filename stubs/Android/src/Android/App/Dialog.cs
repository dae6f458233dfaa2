// Stand-in for Android.App.Dialog, AlertDialog and TimePickerDialog (Mono.Android).
// A shown dialog is listed in ActivityHost.Dialogs with its title, message, buttons, list items and
// content view; the Device presses a button (ClickButton), picks an item (ClickItem) or cancels.
using System;
using Android.Content;
using Android.Host;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        internal readonly Dictionary<int, (string Text, EventHandler<DialogClickEventArgs> Handler)> ButtonHandlers = new();
        internal string[] ItemTexts;
        internal EventHandler<DialogClickEventArgs> ItemHandler;
        internal EventHandler<DialogMultiChoiceClickEventArgs> MultiChoiceHandler;
        internal int ItemsMode; // 0 plain, 1 single choice, 2 multi choice
        internal bool[] CheckedItems;
        private FrameLayout _content;
        private IDialogInterfaceOnCancelListener _cancelListener;
        private IDialogInterfaceOnDismissListener _dismissListener;

        public Dialog(Context context) { Context = context; }

        public Context Context { get; }
        public bool IsShowing { get; private set; }
        public bool Cancelable { get; private set; } = true;

        /// <summary>Host: the title and message shown.</summary>
        public string Title { get; private set; }
        public string Message { get; protected set; }

        /// <summary>Host: the content view (SetContentView / AlertDialog SetView), for finding fields to type into.</summary>
        public FrameLayout ContentView => _content ??= new FrameLayout(Context);

        /// <summary>Host: the buttons (which = DialogInterface.ButtonPositive/Negative/Neutral) and their texts.</summary>
        public IReadOnlyDictionary<int, string> Buttons => ButtonHandlers.ToDictionary(b => b.Key, b => b.Value.Text);

        /// <summary>Host: list items (SetItems / single or multi choice), or null.</summary>
        public IReadOnlyList<string> Items => ItemTexts;

        /// <summary>Host: for single choice, the checked index (-1 none).</summary>
        public int CheckedItem { get; internal set; } = -1;

        public event EventHandler ShowEvent;
        public event EventHandler DismissEvent;
        public event EventHandler CancelEvent;

        public virtual void SetTitle(string title) => Title = title;
        public void SetCancelable(bool flag) => Cancelable = flag;
        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _cancelListener = listener;
        public void SetOnDismissListener(IDialogInterfaceOnDismissListener listener) => _dismissListener = listener;

        public void SetContentView(int layoutResID)
        {
            ContentView.RemoveAllViews();
            LayoutInflater.From(Context).Inflate(layoutResID, ContentView, true);
        }

        public void SetContentView(View view)
        {
            ContentView.RemoveAllViews();
            if (view != null) ContentView.AddView(view);
        }

        protected virtual void OnCreate(Android.OS.Bundle savedInstanceState) { }
        private bool _created;
        public void Create()
        {
            if (_created) return;
            _created = true;
            OnCreate(null);
        }

        public virtual void Show()
        {
            Create();
            if (IsShowing) return;
            IsShowing = true;
            ActivityHost.DialogShown(this);
            ShowEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing) return;
            IsShowing = false;
            ActivityHost.DialogDismissed(this);
            // This stub calls the dismiss listener at once, inside Dismiss; Android delivers it
            // later through a message to the dialog's handler.
            _dismissListener?.OnDismiss(this);
            DismissEvent?.Invoke(this, EventArgs.Empty);
        }

        public virtual void Cancel()
        {
            if (!IsShowing) return;
            _cancelListener?.OnCancel(this);
            CancelEvent?.Invoke(this, EventArgs.Empty);
            Dismiss();
        }

        /// <summary>Host: back pressed while the dialog shows: cancels it if cancelable.</summary>
        public virtual bool OnBackPressedHost()
        {
            if (Cancelable) Cancel();
            return true;
        }

        /// <summary>Host: presses a button (DialogInterface.ButtonPositive ...): runs its handler, then dismisses.</summary>
        public bool ClickButton(int which)
        {
            if (!IsShowing || !ButtonHandlers.TryGetValue(which, out var b)) return false;
            OnButtonClicked(which);
            b.Handler?.Invoke(this, new DialogClickEventArgs(this, which));
            Dismiss();
            return true;
        }

        /// <summary>Host: presses the button whose text matches (case-insensitive).</summary>
        public bool ClickButton(string text)
        {
            foreach (var b in ButtonHandlers)
                if (string.Equals(b.Value.Text, text, StringComparison.OrdinalIgnoreCase)) return ClickButton(b.Key);
            return false;
        }

        protected virtual void OnButtonClicked(int which) { }

        /// <summary>Host: taps a list item: plain items run the handler and dismiss; single choice checks it; multi choice toggles it.</summary>
        public bool ClickItem(int index)
        {
            if (!IsShowing || ItemTexts == null || index < 0 || index >= ItemTexts.Length) return false;
            switch (ItemsMode)
            {
                case 2:
                    CheckedItems ??= new bool[ItemTexts.Length];
                    CheckedItems[index] = !CheckedItems[index];
                    MultiChoiceHandler?.Invoke(this, new DialogMultiChoiceClickEventArgs(index, CheckedItems[index]));
                    break;
                case 1:
                    CheckedItem = index;
                    ItemHandler?.Invoke(this, new DialogClickEventArgs(this, index));
                    break;
                default:
                    ItemHandler?.Invoke(this, new DialogClickEventArgs(this, index));
                    Dismiss();
                    break;
            }
            return true;
        }

        internal void SetMessageInternal(string message) => Message = message;
    }

    public class AlertDialog : Dialog
    {
        protected internal AlertDialog(Context context) : base(context) { }

        public void SetButton(int whichButton, string text, EventHandler<DialogClickEventArgs> handler) => ButtonHandlers[whichButton] = (text, handler);
    }

    public class TimePickerDialog : AlertDialog
    {
        private readonly EventHandler<TimeSetEventArgs> _callBack;

        public TimePickerDialog(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute, bool is24HourView) : base(context)
        {
            _callBack = callBack;
            Hour = hourOfDay;
            Minute = minute;
            Is24HourView = is24HourView;
            SetButton(DialogInterface.ButtonPositive, "OK", null);
            // Here Cancel has no handler, so pressing it only dismisses and no cancel listener
            // fires; in Android the negative button calls cancel().
            SetButton(DialogInterface.ButtonNegative, "Cancel", null);
            // Android shows a TimePicker widget; this stub has none and puts the time into
            // Message.
            Message = Describe();
        }

        public int Hour { get; private set; }
        public int Minute { get; private set; }
        public bool Is24HourView { get; }

        /// <summary>Host/Android: sets the time the picker shows.</summary>
        public void UpdateTime(int hourOfDay, int minuteOfHour)
        {
            Hour = hourOfDay; Minute = minuteOfHour;
            Message = Describe();
        }

        /// <summary>
        /// The time is always two-digit 24-hour text, so 21 and 5 give "21:05" even when
        /// Is24HourView is false, where Android's picker would show 9:05 PM.
        /// </summary>
        private string Describe() => $"{Hour:00}:{Minute:00}";

        protected override void OnButtonClicked(int which)
        {
            if (which == DialogInterface.ButtonPositive) _callBack?.Invoke(this, new TimeSetEventArgs(Hour, Minute));
        }

        public class TimeSetEventArgs : EventArgs
        {
            public TimeSetEventArgs(int hourOfDay, int minute) { HourOfDay = hourOfDay; Minute = minute; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }
    }
}

namespace Android.Host
{
    using Android.App;

    /// <summary>The builder of AndroidX.AppCompat.App.AlertDialog.Builder.</summary>
    public abstract class AlertBuilder<TBuilder, TDialog> : Java.Lang.Object
        where TBuilder : AlertBuilder<TBuilder, TDialog> where TDialog : Dialog
    {
        private string _title, _message;
        private View _view;
        private int _viewLayout;
        private bool _cancelable = true;
        private readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> _buttons = new();
        private string[] _items;
        private int _itemsMode, _checkedItem = -1;
        private bool[] _checkedItems;
        private EventHandler<DialogClickEventArgs> _itemHandler;
        private EventHandler<DialogMultiChoiceClickEventArgs> _multiHandler;
        private IDialogInterfaceOnCancelListener _onCancel;
        private IDialogInterfaceOnDismissListener _onDismiss;

        protected AlertBuilder(Context context) { Context = context; }

        public Context Context { get; }
        private TBuilder This => (TBuilder)this;

        protected abstract TDialog NewDialog(Context context);

        public TBuilder SetTitle(string title) { _title = title; return This; }
        public TBuilder SetMessage(string message) { _message = message; return This; }
        public TBuilder SetView(View view) { _view = view; return This; }
        public TBuilder SetCancelable(bool cancelable) { _cancelable = cancelable; return This; }

        public TBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonPositive] = (text, handler); return This; }
        public TBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _buttons[DialogInterface.ButtonNegative] = (text, handler); return This; }

        public TBuilder SetItems(string[] items, EventHandler<DialogClickEventArgs> handler) { _items = items; _itemsMode = 0; _itemHandler = handler; return This; }

        public TDialog Create()
        {
            var d = NewDialog(Context);
            d.SetTitle(_title);
            d.SetMessageInternal(_message);
            if (_view != null) d.SetContentView(_view);
            else if (_viewLayout != 0) d.SetContentView(_viewLayout);
            d.SetCancelable(_cancelable);
            foreach (var b in _buttons) d.ButtonHandlers[b.Key] = b.Value;
            d.ItemTexts = _items;
            d.ItemsMode = _itemsMode;
            d.CheckedItem = _checkedItem;
            d.CheckedItems = _checkedItems;
            d.ItemHandler = _itemHandler;
            d.MultiChoiceHandler = _multiHandler;
            if (_onCancel != null) d.SetOnCancelListener(_onCancel);
            if (_onDismiss != null) d.SetOnDismissListener(_onDismiss);
            return d;
        }
    }
}
