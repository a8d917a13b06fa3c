using System;

namespace RenlaLix.Persistency.Model
{
	/// <summary>
	/// Summary description for DatabaseItem.
	/// </summary>
	public class DatabaseItem
	{
		/// <summary>
		/// Public field with no initialiser; it stays Guid.Empty until assigned.
		/// </summary>
		public Guid m_id;

		public DatabaseItem()
		{
		}
	}
}
