// Stand-in for UniRx (reactive extensions for Unity): the few operators the scripts call, handed on to System.Reactive.
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using UnityEngine;
using UniRx.Triggers;

namespace UniRx
{
    public static class UniRxOperators
    {
        public static IObservable<TResult> Select<T, TResult>(this IObservable<T> source, Func<T, TResult> selector)
        {
            return Observable.Select(source, selector);
        }

        // Completes when the component's object is destroyed.
        public static IObservable<T> TakeUntilDestroy<T>(this IObservable<T> source, Component target)
        {
            return Observable.TakeWhile(
                Observable.TakeUntil(source, ObservableTrigger.Of(target).destroyed),
                _ => target != null);
        }
    }
}

namespace UniRx.Triggers
{
    // Added to an object on first use: pushes each Update, and its destruction, to subscribers.
    internal class ObservableTrigger : MonoBehaviour
    {
        internal readonly Subject<Unit> updated = new Subject<Unit>();
        internal readonly AsyncSubject<Unit> destroyed = new AsyncSubject<Unit>();

        internal static ObservableTrigger Of(Component component)
        {
            ObservableTrigger trigger = component.GetComponent<ObservableTrigger>();
            return trigger != null ? trigger : component.gameObject.AddComponent<ObservableTrigger>();
        }

        private void Update()
        {
            updated.OnNext(Unit.Default);
        }

        private void OnDestroy()
        {
            destroyed.OnNext(Unit.Default);
            destroyed.OnCompleted();
            updated.OnCompleted();
        }
    }

    public static class ObservableTriggerExtensions
    {
        // Emits on every Update of the component's object.
        public static IObservable<Unit> UpdateAsObservable(this Component component)
        {
            return ObservableTrigger.Of(component).updated.AsObservable();
        }
    }
}
