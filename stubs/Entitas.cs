// Stand-in for Entitas, the entity component system framework, and its Unity EntityLink.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Entitas {
	public interface IComponent { }

	public class Entity {
		readonly Dictionary<Type, IComponent> cs = new();
		internal Action<Entity, Type> changed;
		public bool Has(Type t) => cs.ContainsKey(t);
		public bool Has<C>() => Has(typeof(C));
		public C Get<C>() where C : class, IComponent => cs.GetValueOrDefault(typeof(C)) as C;
		public void Add(IComponent c) { if (Has(c.GetType())) throw new ArgumentException("already has " + c.GetType().Name); Replace(c); }
		public void Replace(IComponent c) { cs[c.GetType()] = c; changed?.Invoke(this, c.GetType()); }
		/// <summary>
		/// Removing an absent component does nothing here, while Entitas's RemoveComponent throws.
		/// </summary>
		public void Remove<C>() { if (cs.Remove(typeof(C))) changed?.Invoke(this, typeof(C)); }
		public void Flag<C>(bool on) where C : IComponent, new() { if (!on) Remove<C>(); else if (!Has<C>()) Add(new C()); }
		/// <summary>
		/// Notifies groups once, with a null component type, where Entitas raises a removal event
		/// for each component.
		/// </summary>
		public void Destroy() { cs.Clear(); changed?.Invoke(this, null); changed = null; }
	}

	public class Matcher<T> where T : Entity {
		internal Type[] types;
		public Matcher(params Type[] types) => this.types = types;
		public static Matcher<T> AllOf(params Matcher<T>[] ms) => new(ms.SelectMany(m => m.types).Distinct().OrderBy(t => t.FullName).ToArray());
		internal string Key => string.Join(",", types.Select(t => t.FullName));
		internal bool Matches(T e) => types.All(e.Has);
	}

	public interface IGroup<T> : IEnumerable<T> { T GetSingleEntity(); }

	class Group<T> : IGroup<T> where T : Entity {
		Matcher<T> m;
		List<T> es;
		public event Action<T> OnEntityAdded;
		public Group(Matcher<T> m, IEnumerable<T> all) { this.m = m; es = all.Where(m.Matches).ToList(); }
		public void Handle(T e, Type t) {
			bool now = m.Matches(e), had = es.Contains(e);
			if (now && !had) es.Add(e); else if (!now && had) es.Remove(e);
			if (now && (!had || m.types.Contains(t))) OnEntityAdded?.Invoke(e);
		}
		public T GetSingleEntity() => es.SingleOrDefault();
		public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)es.ToArray()).GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public interface IContext<T> where T : Entity { IGroup<T> GetGroup(Matcher<T> matcher); }

	public class Context<T> : IContext<T> where T : Entity, new() {
		List<T> all = new();
		Dictionary<string, Group<T>> groups = new();
		public T CreateEntity(params IComponent[] components) {
			var e = new T();
			all.Add(e);
			e.changed = (x, t) => { if (t == null) all.Remove((T)x); foreach (var g in groups.Values.ToArray()) g.Handle((T)x, t); };
			foreach (var c in components) e.Add(c);
			return e;
		}
		public IGroup<T> GetGroup(Matcher<T> m) => groups.TryGetValue(m.Key, out var g) ? g : groups[m.Key] = new Group<T>(m, all);
		public T[] GetEntities(Matcher<T> m) => GetGroup(m).ToArray();
		public C Unique<C>() where C : class, IComponent => GetGroup(new(typeof(C))).GetSingleEntity()?.Get<C>();
		public void SetUnique(IComponent c) => (GetGroup(new(c.GetType())).GetSingleEntity() ?? CreateEntity()).Replace(c);
	}

	public interface ICollector<T> { List<T> collectedEntities { get; } }

	class Collector<T> : ICollector<T> where T : Entity {
		public List<T> collectedEntities { get; } = new();
		public Collector(Group<T> g) => g.OnEntityAdded += e => { if (!collectedEntities.Contains(e)) collectedEntities.Add(e); };
	}

	public static class ContextExtension {
		public static ICollector<T> CreateCollector<T>(this IContext<T> context, Matcher<T> matcher) where T : Entity => new Collector<T>((Group<T>)context.GetGroup(matcher));
	}

	public interface ISystem { }
	public interface IExecuteSystem : ISystem { void Execute(); }
	public interface IInitializeSystem : ISystem { void Initialize(); }
	public interface ICleanupSystem : ISystem { void Cleanup(); }

	public abstract class ReactiveSystem<T> : IExecuteSystem where T : Entity {
		ICollector<T> collector;
		protected ReactiveSystem(IContext<T> context) => collector = GetTrigger(context);
		protected abstract ICollector<T> GetTrigger(IContext<T> context);
		protected abstract bool Filter(T entity);
		protected abstract void Execute(List<T> entities);
		public void Execute() {
			var es = collector.collectedEntities.Where(Filter).ToList();
			collector.collectedEntities.Clear();
			if (es.Count > 0) Execute(es);
		}
	}

	public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem {
		List<ISystem> systems = new();
		public void Add(ISystem system) => systems.Add(system);
		public void Initialize() { foreach (var s in systems.OfType<IInitializeSystem>()) s.Initialize(); }
		public void Execute() { foreach (var s in systems.OfType<IExecuteSystem>()) s.Execute(); }
		public void Cleanup() { foreach (var s in systems.OfType<ICleanupSystem>()) s.Cleanup(); }
	}
}

namespace Entitas.CodeGeneration.Attributes {
	public class ContextAttribute : Attribute { public ContextAttribute(string name) { } }
	public class UniqueAttribute : Attribute { }
}

namespace Entitas.Unity {
	public class EntityLink : UnityEngine.MonoBehaviour {
		public Entity entity { get; private set; }
		public void Link(Entity entity) => this.entity = entity;
	}
}
