/*
 * Links a named event of the attached element to Command through reflection. On attach it finds
 * the event by EventName, wraps OnEvent in a delegate of that event's own handler type and
 * subscribes it. On detach it removes that same delegate. The command always receives null, and
 * the event's arguments are dropped.
 */
using GalvoZo.Behaviors.Base;
using System.Reflection;
using System.Windows.Input;

namespace GalvoZo.Behaviors;

/// <summary>
/// Runs Command when the attached element raises the event named by EventName, for example an
/// entry's TextChanged or Unfocused, so validation runs as the user types or leaves the field.
/// </summary>
public class EventToCommandBehavior : BindableBehavior<VisualElement>
{
    public static readonly BindableProperty EventNameProperty = BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));
    public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

    /// <summary>
    /// Holds the delegate added on attach. RemoveEventHandler needs this same instance, because a
    /// newly created delegate would not match the subscription.
    /// </summary>
    Delegate eventHandler;

    public string EventName
    {
        get => (string)GetValue(EventNameProperty);
        set => SetValue(EventNameProperty, value);
    }

    public ICommand Command
    {
        get => (ICommand)GetValue(CommandProperty);
        set => SetValue(CommandProperty, value);
    }

    protected override void OnAttachedTo(VisualElement visualElement)
    {
        base.OnAttachedTo(visualElement);
        EventInfo eventInfo = AssociatedObject.GetType().GetRuntimeEvent(EventName)
            ?? throw new ArgumentException($"EventToCommandBehavior: no event named '{EventName}' on {AssociatedObject.GetType().Name}");
        // OnEvent takes (object, object), so CreateDelegate can bind it to any handler type whose
        // sender and argument parameters are reference types, such as
        // EventHandler<TextChangedEventArgs>.
        eventHandler = GetType().GetMethod(nameof(OnEvent), BindingFlags.NonPublic | BindingFlags.Instance).CreateDelegate(eventInfo.EventHandlerType, this);
        eventInfo.AddEventHandler(AssociatedObject, eventHandler);
    }

    protected override void OnDetachingFrom(VisualElement view)
    {
        // The event is looked up again by name, so EventName must not change while the behavior is
        // attached if the handler is to be removed. When no event matches, ?. skips the removal.
        AssociatedObject.GetType().GetRuntimeEvent(EventName)?.RemoveEventHandler(AssociatedObject, eventHandler);
        base.OnDetachingFrom(view);
    }

    void OnEvent(object sender, object eventArgs)
    {
        if (Command != null && Command.CanExecute(null))
            Command.Execute(null);
    }
}
