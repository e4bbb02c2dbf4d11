using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Threading.Tasks;
using VelvaVan.Services.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities.Bases
{
    /// <summary>
    /// The debugger shows the runtime type name followed by whatever a subclass returns from
    /// GetDebuggerDisplayInformation.
    /// </summary>
    [DebuggerDisplay("{GetType().Name} {DebuggerInformation}")]
	public abstract class BaseEntity : Pelvilix.Models.Contracts.IBaseEntity, ICloneable
    {

		#region Service

		/// <summary>
		/// Services are resolved lazily on first access, so constructing an entity, including by a
		/// deserializer or EF Core, never touches the dependency container.
		/// </summary>
		protected IApplicationSettingsService _settingsService { get => __settingsService.Value; }
        private readonly Lazy<IApplicationSettingsService> __settingsService;
        protected IDomainEntitiesService _domainEntitiesService { get => __domainEntitiesService.Value; }
        private readonly Lazy<IDomainEntitiesService> __domainEntitiesService;
        protected ITranslateExtensionService _translateExtensionService { get => __translateExtensionService.Value; }
        private readonly Lazy<ITranslateExtensionService> __translateExtensionService;

        #endregion

        /// <summary>
        /// Base Primary Key for database
        /// </summary>
        [JsonProperty(PropertyName = "Id")]
        [Key]
        [DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        public Guid ID { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Constructor
        /// </summary>
        protected BaseEntity()
        {
			// CreatedAt is set on every construction, so materializing a stored row or JSON
			// overwrites it only when that source supplies the value.
			CreatedAt = DateTime.UtcNow;

            // Each lambda runs once per entity instance, at the first read of the matching
            // protected property.
            __settingsService = new Lazy<IApplicationSettingsService>(() => DependencyService.Instance.Get<IApplicationSettingsService>());
            __domainEntitiesService = new Lazy<IDomainEntitiesService>(() => DependencyService.Instance.Get<IDomainEntitiesService>());
            __translateExtensionService = new Lazy<ITranslateExtensionService>(() => DependencyService.Instance.Get<ITranslateExtensionService>());
        }

        /// <summary>
        /// Property that points to date of creation for current base entity <see cref="BaseEntity"/>
        /// </summary>
        [JsonProperty(PropertyName = "createdOn")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Property that points to date of last modification for current base entity <see cref="BaseEntity"/>
        /// </summary>
        [JsonProperty(PropertyName = "lastModifiedOn")]
        public DateTime ModifiedAt { get; set; }

        /// <summary>
        /// Deleted date of the base entity.
        /// </summary>
        [JsonProperty(PropertyName = "DeletedAt")]
        public DateTime DeletedAt { get; set; }

        /// <summary>
        /// Key of cache item <see cref="ICacheable.Key"/>
        /// </summary>
        Guid Pelvilix.Models.Contracts.ICacheable.Key => ID;

        /// <summary>
        /// Flag, that shows that object was synchronized on cloud <see cref="ISynchronizable.IsSynced"/>
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public bool IsSynced { get; set; }

        /// <summary>
        /// Flag, that shows that object was just light weight synchronized <see cref="ISynchronizable.IsLightSynced"/>
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public bool IsLightSynced { get; set; }

        /// <summary>
        /// Flag, that indicates that the current <see cref="ISynchronizable"/> object cannot be synchronized on cloud
        /// </summary>
        [System.ComponentModel.DataAnnotations.Schema.NotMapped]
        [JsonIgnore]
        public bool IsCanNotBeSynced { get; set; }

        /// <summary>
        /// Method, that trys to add or update new <see cref="BaseEntity"/> object
        /// </summary>
        /// <returns>Returns awaitable <see cref="Task{Boolean}"/></returns>
        public Task<bool> AddOrUpdate()
			=> AddOrUpdateProtected();

        /// <summary>
        /// Method, that trys to delete current <see cref="BaseEntity"/> object
        /// </summary>
        /// <returns>Returns awaitable <see cref="Task{Boolean}"/></returns>
        public Task<bool> Delete()
			=> DeleteProtected();

        /// <summary>
        /// Verification of object before it needs to be added.
        /// </summary>
        public void VerifyBeforeAdd()
            => VerifyBeforeAddProtected();

        /// <summary>
        /// Verification of object before it needs to be updated.
        /// </summary>
        public void VerifyBeforeUpdate()
            => VerifyBeforeUpdateProtected();

        /// <summary>
        /// Copies the synchronization flags of the current object to another <see cref="Pelvilix.Models.Contracts.ISynchronizable"/>
        /// </summary>
        /// <param name="synchronizable">Target object</param>
        /// <returns>Returns the target object</returns>
        public Pelvilix.Models.Contracts.ISynchronizable CloneTo(Pelvilix.Models.Contracts.ISynchronizable synchronizable)
        {
            // Only the three sync flags are copied here; subclasses copy their own data in
            // CloneToProtected, which runs after these assignments and may override them.
            synchronizable.IsSynced = IsSynced;
            synchronizable.IsLightSynced = IsLightSynced;
            synchronizable.IsCanNotBeSynced = IsCanNotBeSynced;

            // The returned object may differ from the argument if an override substitutes another
            // instance.
            synchronizable = CloneToProtected(synchronizable);
            return synchronizable;
        }

        /// <summary>
        /// Clones the current object to another object
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone is shallow: reference members such as navigation properties and the
            // lazy service holders are shared with the source, while value members like timestamps
            // and flags are copied.
            var cloned = (BaseEntity)this.MemberwiseClone();

			// Generating new ID
			cloned.ID = Guid.NewGuid();

			// Overrides receive the clone already carrying its new ID, so they must not restore
			// the source ID.
			return CloneProtected(cloned);
        }

		/// <summary>
		/// Mark object as unsynchronized <see cref="ISynchronizable.IsSynced"/>
		/// </summary>
		public void MarkUnSynced()
			=> MarkUnSyncedProtected();

		#region Protected methods

        /// <summary>
        /// Mark object as unsynchronized <see cref="ISynchronizable.IsSynced"/>
        /// </summary>
        protected virtual void MarkUnSyncedProtected()
        {
            // IsCanNotBeSynced is left unchanged, so an entity marked unsyncable stays so after
            // being marked unsynced.
            IsSynced = false;
            IsLightSynced = false;
        }

		/// <summary>
		/// Verification of object before it needs to be added.
		/// </summary>
		protected virtual void VerifyBeforeAddProtected()
		{
		}

		/// <summary>
		/// Verification of object before it needs to be updated.
		/// </summary>
		protected virtual void VerifyBeforeUpdateProtected()
		{
		}

		/// <summary>
		/// Verification of object before it needs to be deleted.
		/// </summary>
		public Task VerifyBeforeDelete()
			=> VerifyBeforeDeleteProtected();

		/// <summary>
		/// Method, that trys to add or update new <see cref="BaseEntity"/> object
		/// </summary>
		/// <returns>Returns awaitable <see cref="Task{Boolean}"/></returns>
		protected virtual Task<bool> AddOrUpdateProtected()
			=> Task.FromResult(true);

		/// <summary>
		/// Method, that trys to delete current <see cref="BaseEntity"/> object
		/// </summary>
		/// <returns>Returns awaitable <see cref="Task{Boolean}"/></returns>
		protected virtual Task<bool> DeleteProtected()
			=> Task.FromResult(true);

		/// <summary>
		/// Unlike the add and update checks, this one is asynchronous and returns a result, though
		/// the public VerifyBeforeDelete exposes it only as a plain Task.
		/// </summary>
		protected virtual Task<bool> VerifyBeforeDeleteProtected()
            => Task.FromResult(true);

        /// <summary>
        /// Further child defined clone operation
        /// </summary>
        /// <param name="inputClone">Object to clone to</param>
        /// <returns>Returns the object with childs set</returns>
        protected virtual Pelvilix.Models.Contracts.ISynchronizable CloneToProtected(Pelvilix.Models.Contracts.ISynchronizable inputClone)
            => inputClone;

        /// <summary>
        /// Further child defined clone operation
        /// </summary>
        protected virtual object CloneProtected(object cloned)
			=> cloned;

        #endregion

        #region Debugger

        /// <summary>
        /// Backs the DebuggerDisplay attribute; it returns an empty string unless a subclass
        /// overrides it.
        /// </summary>
        public string DebuggerInformation { get => GetDebuggerDisplayInformation(); }
        protected virtual string GetDebuggerDisplayInformation() => string.Empty;

		#endregion
	}

}
