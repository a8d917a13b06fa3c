/*
 * Maps a layer type to its implementation. MySQL yields the shared MySQLPersistenceLayer instance,
 * and any other value, such as an integer cast to the enum, throws.
 */
using System;

namespace RenlaLix.Persistency.DAL
{
	public abstract class PersistenceLayerFactory
	{
		public enum PersistenceLayerType
		{
			MySQL,
		}

		public static IPersistenceFacade GetPersistenceLayer(PersistenceLayerType layerType)
		{
			switch (layerType)
			{
				case PersistenceLayerType.MySQL:
					return MySQLPersistenceLayer.GetInstance;
					
				default:
					throw new Exception("PersistenceLayerType unknown");
			}
		}
	}
}
