/*
 * Tracks asynchronous resources until they finish, then notifies waiters. load adds each
 * unfinished resource to a pending list and starts it. The resource's completion callback removes
 * it from that list. When the list becomes empty, every queued wait callback runs once and the
 * queue is reset. wait runs its callback at once if nothing is pending; otherwise it queues the
 * callback until the pending list drains.
 */
using GrapeCity.DataVisualization.TypeScript;
using System;
using System.Collections.Generic;

namespace GrapeCity.DataVisualization.Chart
{
	public delegate void AsyncResourceCompleteCallBack(IAsyncResource resource);

	public delegate void AsyncResourcePoolCompleteCallBack(IAsyncResourcePool resourcePool);

	public interface IAsyncResource
	{
		bool _isCompleted();

		void _load(AsyncResourceCompleteCallBack callback);
	}

	public interface IAsyncResourcePool
	{
		void load(IAsyncResource resource);

		bool completed { get; }

		void wait(AsyncResourcePoolCompleteCallBack callback);
	}

	public class _BuildInAsyncResourcePool : IAsyncResourcePool
	{
		private List<AsyncResourcePoolCompleteCallBack> _onCompletedField = new List<AsyncResourcePoolCompleteCallBack>();

		private readonly List<IAsyncResource> _resourcesField = new List<IAsyncResource>();

		public bool completed => _resourcesField.Count <= 0;

		public void load(IAsyncResource resource)
		{
			// A resource that has already completed is never added, so it cannot hold the pool
			// open.
			if (resource._isCompleted() == true)
				return;
			_resourcesField.push(resource);

			resource._load(self => 
			{
				List<IAsyncResource> resources = _resourcesField;
				var i = resources.indexOf(self);
				if (i >= 0)
				{
					resources.splice(i, 1);
				}
				if (resources.Count <= 0)
				{
					foreach (var handler in _onCompletedField)
					{
						handler(this);
					}
					// Replacing the list keeps these handlers from running again on later
					// completions.
					_onCompletedField = new List<AsyncResourcePoolCompleteCallBack>();

				}
			});
		}

		public void wait(AsyncResourcePoolCompleteCallBack callback)
		{
			if (_resourcesField.Count <= 0)
			{
				callback(this);
				return;
			}
			_onCompletedField.push(callback);
		}
	}

}
