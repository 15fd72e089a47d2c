// Stand-in for StrawberryShake.Core's stores (not served by any registry): the entity store with its versioned
// snapshots, the operation store that keeps the last result of each request, and the store accessor.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace StrawberryShake
{
    public readonly record struct EntityId(string Name, object Value);

    public interface IEntityIdSerializer
    {
        EntityId Parse(JsonElement obj);
        string Format(EntityId entityId);
    }

    public interface IEntityStoreSnapshot
    {
        ulong Version { get; }
        TEntity? GetEntity<TEntity>(EntityId id) where TEntity : class;
    }

    public interface IEntityStoreUpdateSession
    {
        IEntityStoreSnapshot CurrentSnapshot { get; }
        TEntity? GetEntity<TEntity>(EntityId id) where TEntity : class;
        void SetEntity(EntityId id, object entity);
    }

    public interface IEntityStore
    {
        IEntityStoreSnapshot CurrentSnapshot { get; }
        void Update(Action<IEntityStoreUpdateSession> action);
    }

    /// <summary>Entities by id; each update produces a new snapshot with the next version.</summary>
    public class EntityStore : IEntityStore
    {
        private readonly object _sync = new();
        private Snapshot _snapshot = new(new Dictionary<EntityId, object>(), 0);

        public IEntityStoreSnapshot CurrentSnapshot => _snapshot;

        /// <summary>
        /// Unlike StrawberryShake's EntityStore, which also reports each update to the observers of
        /// its Watch method, this stub has no Watch and notifies no one; Update only copies the
        /// entities into a new snapshot with the next version, runs the action on it and swaps it
        /// in.
        /// </summary>
        public void Update(Action<IEntityStoreUpdateSession> action)
        {
            lock (_sync)
            {
                var session = new Session(new Dictionary<EntityId, object>(_snapshot.Entities), _snapshot.Version + 1);
                action(session);
                _snapshot = session.Current;
            }
        }

        private sealed class Snapshot : IEntityStoreSnapshot
        {
            public Snapshot(Dictionary<EntityId, object> entities, ulong version)
            {
                Entities = entities;
                Version = version;
            }

            public Dictionary<EntityId, object> Entities { get; }
            public ulong Version { get; }

            public TEntity? GetEntity<TEntity>(EntityId id) where TEntity : class
                => Entities.TryGetValue(id, out var e) ? e as TEntity : null;
        }

        private sealed class Session : IEntityStoreUpdateSession
        {
            public Session(Dictionary<EntityId, object> entities, ulong version) => Current = new Snapshot(entities, version);

            public Snapshot Current { get; }
            public IEntityStoreSnapshot CurrentSnapshot => Current;

            public TEntity? GetEntity<TEntity>(EntityId id) where TEntity : class => Current.GetEntity<TEntity>(id);

            public void SetEntity(EntityId id, object entity) => Current.Entities[id] = entity;
        }
    }

    public interface IOperationStore
    {
        void Set<TResultData>(OperationRequest request, IOperationResult<TResultData> result) where TResultData : class;

        bool TryGet<TResultData>(OperationRequest request, [NotNullWhen(true)] out IOperationResult<TResultData>? result)
            where TResultData : class;

        void Clear();
    }

    /// <summary>The last result of each request (same document, name and variables).</summary>
    public class OperationStore : IOperationStore
    {
        private readonly ConcurrentDictionary<string, IOperationResult> _results = new();

        public OperationStore(IEntityStore entityStore)
        {
            EntityStore = entityStore ?? throw new ArgumentNullException(nameof(entityStore));
        }

        public IEntityStore EntityStore { get; }

        /// <summary>
        /// Unlike StrawberryShake's OperationStore, which pushes a stored result to the observers
        /// of that request's Watch, this stub has no Watch; Set only keeps the result under the
        /// request's cache key.
        /// </summary>
        public void Set<TResultData>(OperationRequest request, IOperationResult<TResultData> result) where TResultData : class
            => _results[request.CacheKey] = result;

        public bool TryGet<TResultData>(OperationRequest request, [NotNullWhen(true)] out IOperationResult<TResultData>? result)
            where TResultData : class
        {
            result = _results.TryGetValue(request.CacheKey, out var r) ? r as IOperationResult<TResultData> : null;
            return result != null;
        }

        public void Clear() => _results.Clear();
    }

    /// <summary>Gives access to a client's stores and to its request and result factories.</summary>
    public abstract class StoreAccessor : IStoreAccessor
    {
        private readonly Dictionary<Type, IOperationRequestFactory> _requestFactories = new();
        private readonly Dictionary<Type, IOperationResultDataFactory> _resultDataFactories = new();

        protected StoreAccessor(
            IOperationStore operationStore,
            IEntityStore entityStore,
            IEntityIdSerializer entityIdSerializer,
            IEnumerable<IOperationRequestFactory> requestFactories,
            IEnumerable<IOperationResultDataFactory> resultDataFactories)
        {
            OperationStore = operationStore;
            EntityStore = entityStore;
            EntityIdSerializer = entityIdSerializer;
            foreach (var factory in requestFactories)
            {
                _requestFactories[factory.ResultType] = factory;
            }
            foreach (var factory in resultDataFactories)
            {
                _resultDataFactories[factory.ResultType] = factory;
            }
        }

        public IOperationStore OperationStore { get; }
        public IEntityStore EntityStore { get; }
        public IEntityIdSerializer EntityIdSerializer { get; }

        public IOperationRequestFactory GetOperationRequestFactory(Type resultType) => _requestFactories[resultType];

        public IOperationResultDataFactory GetOperationResultDataFactory(Type resultType) => _resultDataFactories[resultType];
    }
}
