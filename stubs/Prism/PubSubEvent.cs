// Stands in for the Prism library's Prism.Events.PubSubEvent / PubSubEvent<TPayload>
// (Prism is not served by NuGet here). Only the members the suite calls: Subscribe, Publish, Unsubscribe, Contains.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Events
{
	/// <summary>Handed out by Subscribe; identifies one subscription for Unsubscribe.</summary>
	public sealed class SubscriptionToken : IEquatable<SubscriptionToken>
	{
		private readonly Guid token = Guid.NewGuid();
		public bool Equals(SubscriptionToken other) => other != null && token == other.token;
		public override bool Equals(object obj) => Equals(obj as SubscriptionToken);
		public override int GetHashCode() => token.GetHashCode();
	}

	/// <summary>Base of the events: keeps the subscriber list.</summary>
	public abstract class EventBase
	{
		private readonly List<KeyValuePair<SubscriptionToken, Delegate>> subscriptions = new List<KeyValuePair<SubscriptionToken, Delegate>>();

		protected SubscriptionToken InternalSubscribe(Delegate action)
		{
			if (action == null) throw new ArgumentNullException(nameof(action));
			var token = new SubscriptionToken();
			lock (subscriptions)
				subscriptions.Add(new KeyValuePair<SubscriptionToken, Delegate>(token, action));
			return token;
		}

		protected void InternalPublish(params object[] arguments)
		{
			Delegate[] targets;
			lock (subscriptions)
				targets = subscriptions.Select(s => s.Value).ToArray();
			foreach (var target in targets)
				target.DynamicInvoke(arguments);
		}

		public virtual void Unsubscribe(SubscriptionToken token)
		{
			lock (subscriptions)
				subscriptions.RemoveAll(s => s.Key.Equals(token));
		}

		protected void InternalUnsubscribe(Delegate action)
		{
			lock (subscriptions)
				subscriptions.RemoveAll(s => Equals(s.Value, action));
		}

		public virtual bool Contains(SubscriptionToken token)
		{
			lock (subscriptions)
				return subscriptions.Any(s => s.Key.Equals(token));
		}
	}

	/// <summary>An event without payload.</summary>
	public class PubSubEvent : EventBase
	{
		public virtual SubscriptionToken Subscribe(Action action) => InternalSubscribe(action);
		public virtual void Publish() => InternalPublish();
		public virtual void Unsubscribe(Action subscriber) => InternalUnsubscribe(subscriber);
	}

	/// <summary>An event that carries a payload to its subscribers.</summary>
	public class PubSubEvent<TPayload> : EventBase
	{
		public virtual SubscriptionToken Subscribe(Action<TPayload> action) => InternalSubscribe(action);
		public virtual void Publish(TPayload payload) => InternalPublish(payload);
		public virtual void Unsubscribe(Action<TPayload> subscriber) => InternalUnsubscribe(subscriber);
	}
}
