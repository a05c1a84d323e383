/*
 * Keeps a behavior's binding context the same as that of the element it is attached to, so
 * bindings set on the behavior resolve against the element's data. Attaching stores the element
 * and listens for its context changes, and each change copies the context across again.
 */
using Microsoft.Maui.Controls;
using System;

namespace GalvoZo.Behaviors.Base;

public class BindableBehavior<T> : Behavior<T> where T : BindableObject
{
    public T AssociatedObject
    {
        get;
        private set;
    }

    protected override void OnAttachedTo(T visualElement)
    {
        base.OnAttachedTo(visualElement);

        AssociatedObject = visualElement;

        // A null context is not copied at attach time; the element's next context change fills it
        // in.
        if (visualElement.BindingContext != null)
            BindingContext = visualElement.BindingContext;

        visualElement.BindingContextChanged += OnBindingContextChanged;
    }
    void OnBindingContextChanged(object sender, EventArgs e)
    {
        OnBindingContextChanged();
    }

    protected override void OnDetachingFrom(T view)
    {
        (view as BindableObject).BindingContextChanged -= OnBindingContextChanged;
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        BindingContext = AssociatedObject.BindingContext;
    }
}
