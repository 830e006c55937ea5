using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;

namespace ServiceModel
{
	/// <summary>
	/// Subscribe/unsubscribe to the callback operations of a duplex contract; an empty operation
	/// name means all of them.
	/// </summary>
	[ServiceContract]
	public interface ISubscriptionService
	{
		[OperationContract]
		void Subscribe(string eventOperation);

		[OperationContract]
		void Unsubscribe(string eventOperation);
	}

	/// <summary>
	/// Keeps the callback channels of the subscribers of T, per operation of T. The lists are
	/// static, since the subscription service is created per call.
	/// </summary>
	public abstract class SubscriptionManager<T> where T : class
	{
		private static readonly Dictionary<string, List<T>> subscribers = new Dictionary<string, List<T>>();

		static SubscriptionManager()
		{
			foreach (MethodInfo method in typeof(T).GetMethods())
			{
				subscribers[method.Name] = new List<T>();
			}
		}

		private static IEnumerable<List<T>> Lists(string eventOperation)
		{
			return string.IsNullOrEmpty(eventOperation) ? subscribers.Values : new[] { subscribers[eventOperation] };
		}

		protected void Subscribe(string eventOperation)
		{
			T callback = OperationContext.Current.GetCallbackChannel<T>();
			lock (subscribers)
			{
				foreach (List<T> list in Lists(eventOperation))
				{
					if (!list.Contains(callback))
					{
						list.Add(callback);
					}
				}
			}
		}

		protected void Unsubscribe(string eventOperation)
		{
			Remove(OperationContext.Current.GetCallbackChannel<T>(), eventOperation);
		}

		internal static void Remove(T callback, string eventOperation)
		{
			lock (subscribers)
			{
				foreach (List<T> list in Lists(eventOperation))
				{
					list.Remove(callback);
				}
			}
		}

		internal static T[] GetSubscribers(string eventOperation)
		{
			lock (subscribers)
			{
				return subscribers[eventOperation].ToArray();
			}
		}
	}

	/// <summary>
	/// Calls the operation of the same name on every subscriber, each on the thread pool; a
	/// subscriber whose channel is no longer open or fails is dropped.
	/// </summary>
	public abstract class PublishService<T> where T : class
	{
		protected static void FireEvent(object[] args, [CallerMemberName] string eventOperation = null)
		{
			MethodInfo method = typeof(T).GetMethod(eventOperation);
			foreach (T subscriber in SubscriptionManager<T>.GetSubscribers(eventOperation))
			{
				ThreadPool.QueueUserWorkItem(delegate
				{
					try
					{
						ICommunicationObject channel = subscriber as ICommunicationObject;
						if (channel != null && channel.State != CommunicationState.Opened)
						{
							throw new CommunicationObjectFaultedException();
						}
						method.Invoke(subscriber, args);
					}
					catch (Exception)
					{
						SubscriptionManager<T>.Remove(subscriber, null);
					}
				});
			}
		}
	}
}
