/*
 * Tracks asynchronous resources that are still loading and runs queued callbacks once none remain.
 * load ignores resources that are already complete, and keeps the others until their own
 * completion callback removes them. When the pending list empties, each waiting callback receives
 * the pool and the queue is replaced. wait runs its callback at once if nothing is pending.
 */
using System;
using System.Collections.Generic;
using GrapeCity.DataVisualization.TypeScript;

namespace GrapeCity.DataVisualization.Chart
{
    public class _BuildInAsyncResourcePool : IAsyncResourcePool
    {
        private List<AsyncResourcePoolCompleteCallBack> _callBacks;
        private readonly List<IAsyncResource> _resources;

        public _BuildInAsyncResourcePool()
        {
            _callBacks = new List<AsyncResourcePoolCompleteCallBack>();
            _resources = new List<IAsyncResource>();
        }

        public bool completed
        {
            get
            {
                return _resources.Count <= 0;
            }
        }

        public void load(IAsyncResource resource)
        {
            if (resource._isCompleted())
            {
                return;
            }
            _resources.push(resource);
            resource._load(loadedResource =>
            {
                // The index check means a resource that reports completion twice, or one no longer
                // in the list, is not removed a second time.
                var index = _resources.indexOf(loadedResource);
                if (index >= 0)
                {
                    _resources.splice(index, 1);
                }

                if (_resources.Count <= 0)
                {
                    foreach (var callBack in _callBacks)
                    {
                        callBack(this);
                    }
                    // A fresh queue after notifying means each callback runs only once; later
                    // waits either run immediately or wait for the next batch.
                    _callBacks = new List<AsyncResourcePoolCompleteCallBack>();
                }
            });
        }

        public void wait(AsyncResourcePoolCompleteCallBack callback)
        {
            if (_resources.Count <= 0)
            {
                callback(this);
                return;
            }
            _callBacks.push(callback);
        }

    }
}
