// Stand-in for RSG's promises as Proyecto26's RestClient returns them: Then and Catch, whose
// handlers run in the thread that resolves (RestClient resolves on the frame thread).
using System;
using System.Collections.Generic;

namespace RSG
{
    public interface IPromise
    {
        IPromise Catch(Action<Exception> onRejected);
    }

    public interface IPromise<PromisedT>
    {
        IPromise Then(Action<PromisedT> onResolved);
        IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, IPromise<ConvertedT>> onResolved);
    }

    /// <summary>Settles once; handlers added before run when it settles, handlers added after run at once.</summary>
    internal abstract class Settler<T>
    {
        private readonly object _gate = new object();
        private readonly List<(Action<T> resolved, Action<Exception> rejected)> _handlers =
            new List<(Action<T>, Action<Exception>)>();
        private bool _settled;
        private T _value;
        private Exception _error;

        public void Resolve(T value) => Settle(value, null);

        public void Reject(Exception error) => Settle(default, error);

        private void Settle(T value, Exception error)
        {
            List<(Action<T> resolved, Action<Exception> rejected)> handlers;
            lock (_gate)
            {
                // A second Resolve or Reject is silently ignored here, whereas RSG's Promise
                // throws a PromiseStateException when it is settled twice.
                if (_settled) return;
                _settled = true;
                _value = value;
                _error = error;
                handlers = new List<(Action<T>, Action<Exception>)>(_handlers);
                _handlers.Clear();
            }
            foreach (var h in handlers) Run(h);
        }

        internal void Subscribe(Action<T> resolved, Action<Exception> rejected)
        {
            lock (_gate)
            {
                if (!_settled)
                {
                    _handlers.Add((resolved, rejected));
                    return;
                }
            }
            Run((resolved, rejected));
        }

        private void Run((Action<T> resolved, Action<Exception> rejected) handler)
        {
            if (_error == null) handler.resolved(_value);
            else handler.rejected(_error);
        }
    }

    internal sealed class Promise : Settler<bool>, IPromise
    {
        public void Resolve() => Resolve(true);

        public IPromise Catch(Action<Exception> onRejected)
        {
            var next = new Promise();
            Subscribe(_ => next.Resolve(), error =>
            {
                try
                {
                    onRejected(error);
                    next.Resolve();
                }
                catch (Exception e)
                {
                    next.Reject(e);
                }
            });
            return next;
        }
    }

    internal sealed class Promise<PromisedT> : Settler<PromisedT>, IPromise<PromisedT>
    {
        public IPromise Then(Action<PromisedT> onResolved)
        {
            var next = new Promise();
            Subscribe(value =>
            {
                try
                {
                    onResolved(value);
                    next.Resolve();
                }
                catch (Exception e)
                {
                    next.Reject(e);
                }
            }, next.Reject);
            return next;
        }

        public IPromise<ConvertedT> Then<ConvertedT>(Func<PromisedT, IPromise<ConvertedT>> onResolved)
        {
            var next = new Promise<ConvertedT>();
            Subscribe(value =>
            {
                // The cast below accepts only this stub's Promise<ConvertedT>. RSG chains any
                // IPromise<ConvertedT> the handler returns, but here another implementation throws
                // InvalidCastException.
                IPromise<ConvertedT> inner;
                try
                {
                    inner = onResolved(value);
                }
                catch (Exception e)
                {
                    next.Reject(e);
                    return;
                }
                ((Promise<ConvertedT>) inner).Subscribe(next.Resolve, next.Reject);
            }, next.Reject);
            return next;
        }
    }
}
