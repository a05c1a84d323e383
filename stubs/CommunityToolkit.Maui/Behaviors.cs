// Stand-in for CommunityToolkit.Maui's behaviors (not served by any registry here).
using System.Reflection;
using System.Windows.Input;

namespace CommunityToolkit.Maui.Behaviors
{
    public enum StatusBarStyle { Default, LightContent, DarkContent }

    /// <summary>Holds the status bar's look; this device has no status bar to paint.</summary>
    public class StatusBarBehavior : Behavior<Page>
    {
        public static readonly BindableProperty StatusBarColorProperty = BindableProperty.Create(nameof(StatusBarColor), typeof(Color), typeof(StatusBarBehavior), Colors.Transparent);
        public static readonly BindableProperty StatusBarStyleProperty = BindableProperty.Create(nameof(StatusBarStyle), typeof(StatusBarStyle), typeof(StatusBarBehavior), StatusBarStyle.Default);

        public Color StatusBarColor
        {
            get => (Color)GetValue(StatusBarColorProperty);
            set => SetValue(StatusBarColorProperty, value);
        }

        public StatusBarStyle StatusBarStyle
        {
            get => (StatusBarStyle)GetValue(StatusBarStyleProperty);
            set => SetValue(StatusBarStyleProperty, value);
        }
    }

    /// <summary>
    /// Runs Command when the attached element raises EventName, with CommandParameter, or else the
    /// EventArgsConverter's value for the event's arguments, when CanExecute allows it.
    /// </summary>
    public class EventToCommandBehavior : Behavior<VisualElement>
    {
        /// <summary>
        /// EventName has no property-changed callback in this stub, so the event is looked up only
        /// on attach. The toolkit's own behavior moves its handler to the new event when EventName
        /// changes.
        /// </summary>
        public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));
        public static readonly BindableProperty CommandParameterProperty = BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));
        public static readonly BindableProperty EventArgsConverterProperty = BindableProperty.Create(nameof(EventArgsConverter), typeof(IValueConverter), typeof(EventToCommandBehavior));

        public string? EventName { get => (string?)GetValue(EventNameProperty); set => SetValue(EventNameProperty, value); }
        public ICommand? Command { get => (ICommand?)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
        public object? CommandParameter { get => GetValue(CommandParameterProperty); set => SetValue(CommandParameterProperty, value); }
        public IValueConverter? EventArgsConverter { get => (IValueConverter?)GetValue(EventArgsConverterProperty); set => SetValue(EventArgsConverterProperty, value); }

        VisualElement? element;
        EventInfo? eventInfo;
        Delegate? handler;

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            element = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnElementBindingContextChanged;
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName ?? string.Empty)
                ?? throw new ArgumentException($"{nameof(EventToCommandBehavior)}: no event '{EventName}' on {bindable.GetType().Name}");
            handler = OnEventMethod.CreateDelegate(eventInfo.EventHandlerType!, this);
            eventInfo.AddEventHandler(bindable, handler);
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            eventInfo?.RemoveEventHandler(bindable, handler);
            bindable.BindingContextChanged -= OnElementBindingContextChanged;
            element = null;
            base.OnDetachingFrom(bindable);
        }

        static readonly MethodInfo OnEventMethod = typeof(EventToCommandBehavior).GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance)!;

        void OnElementBindingContextChanged(object? sender, System.EventArgs e) => BindingContext = element?.BindingContext;

        void OnEvent(object? sender, object eventArgs)
        {
            var parameter = CommandParameter ?? EventArgsConverter?.Convert(eventArgs, typeof(object), null, null!);
            if (Command?.CanExecute(parameter) == true)
                Command.Execute(parameter);
        }
    }
}
