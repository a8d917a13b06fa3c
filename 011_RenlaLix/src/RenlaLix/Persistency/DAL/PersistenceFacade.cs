/*
 * Single entry point for persistence calls: the lazily created instance picks a layer through
 * PersistenceLayerFactory and forwards every get, set, remove and recreate call to it unchanged.
 * The layer can be swapped by setting Type, after which all later calls go to the new layer.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using SingletonLogger.Logger;

namespace RenlaLix.Persistency.DAL
{
	public class PersistenceFacade : IPersistenceFacade
	{
		private static PersistenceFacade m_facade;
		private IPersistenceFacade m_persistantLayer;
		private PersistenceLayerFactory.PersistenceLayerType m_type;

		#region Constructors

		private PersistenceFacade()
		{
			// Sets en-US as culture and UI culture on the thread that first reads GetInstance, so
			// values formatted on that thread use en-US rules, e.g. 1.5 rather than 1,5. Other
			// threads keep their own culture.
			CultureInfo culture = new CultureInfo("en-US");
			Thread.CurrentThread.CurrentCulture = culture;
			Thread.CurrentThread.CurrentUICulture = culture;

			this.m_type = PersistenceLayerFactory.PersistenceLayerType.MySQL;
			this.m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(this.m_type);
		}

		#endregion Constructors

		#region Methods

		public List<object> Get(string className)
		{
			return this.m_persistantLayer.Get(className);
		}

		public List<object> Get(object filter, string className)
		{
			return this.m_persistantLayer.Get(filter, className);
		}

		public object Get(Guid uid, string className)
		{
			return this.m_persistantLayer.Get(uid, className);
		}

		public void Set(object obj)
		{
			this.m_persistantLayer.Set(obj);
		}

		public void Remove(object obj, bool isRealDelete)
		{
			this.m_persistantLayer.Remove(obj, isRealDelete);
		}

		public void RecreateDatabase()
		{
			this.m_persistantLayer.RecreateDatabase();
		}

		#endregion Methods

		#region Properties

		public static PersistenceFacade GetInstance
		{
			get
			{
				if (m_facade == null)
					if (m_facade == null)
						m_facade = new PersistenceFacade();
				return m_facade;
			}
		}

		/// <summary>
		/// Setting Type asks the factory again; for MySQL the factory returns its singleton, so
		/// setting the same value keeps the same layer object.
		/// </summary>
		public PersistenceLayerFactory.PersistenceLayerType Type
		{
			set
			{
				this.m_type = value;
				this.m_persistantLayer = PersistenceLayerFactory.GetPersistenceLayer(value);
			}
			get { return this.m_type; }
		}

		#endregion Properties
	}
}
