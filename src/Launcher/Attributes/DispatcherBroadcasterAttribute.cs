/*
 * Reads two sets of machine information through WMI once and keeps them in a single instance that
 * is created on first use. The constructor runs LoadIdentifier and then LoadDetails, and the three
 * getters only return the stored strings. Each loader takes just the first object its query
 * returns. Each loader also leaves its fields as empty strings when the query returns nothing.
 * LoadDetails is internal and can be called again later to refresh the two detail values.
 */
using System;
using System.Management;
using SoldeRo.Consumers;
using Launcher.Structs;

namespace Launcher.Attributes
{
	internal class DispatcherBroadcasterAttribute
	{
		/// <summary>
		/// Created by the first GetInstance call and reused by every later call.
		/// </summary>
		private static DispatcherBroadcasterAttribute instance;

		private string identifier;

		private string firstDetail;

		private string secondDetail;

		internal static DispatcherBroadcasterAttribute GetInstance()
		{
			if (instance == null)
			{
				instance = new DispatcherBroadcasterAttribute();
			}
			return instance;
		}

		private DispatcherBroadcasterAttribute()
		{
			// LoadIdentifier has no catch, so a WMI error there escapes the constructor and
			// GetInstance. LoadDetails logs its own errors instead.
			LoadIdentifier();
			LoadDetails();
		}

		internal string GetIdentifier()
		{
			return identifier;
		}

		internal string GetFirstDetail()
		{
			return firstDetail;
		}

		internal string GetSecondDetail()
		{
			return secondDetail;
		}

		/// <summary>
		/// Resets the identifier first, so an empty query result leaves an empty string rather than
		/// an older value.
		/// </summary>
		private void LoadIdentifier()
		{
			identifier = string.Empty;
			using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(ContextConsumer.smethod_0(30938)))
			{
				using (ManagementObjectCollection managementObjectCollection = managementObjectSearcher.Get())
				{
					using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectCollection.GetEnumerator())
					{
						// No result means no object to read, so the identifier stays empty.
						if (!managementObjectEnumerator.MoveNext())
						{
							return;
						}
						ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
						identifier = managementObject[ContextConsumer.smethod_0(30898)].ToString();
					}
				}
			}
		}

		/// <summary>
		/// Both detail fields are reset before the query, so a failed or empty query leaves them
		/// empty and does not keep stale values.
		/// </summary>
		internal void LoadDetails()
		{
			firstDetail = string.Empty;
			secondDetail = string.Empty;
			try
			{
				using (ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(new SelectQuery(ContextConsumer.smethod_0(30854))))
				{
					using (ManagementObjectCollection.ManagementObjectEnumerator managementObjectEnumerator = managementObjectSearcher.Get().GetEnumerator())
					{
						if (!managementObjectEnumerator.MoveNext())
						{
							return;
						}
						ManagementObject managementObject = (ManagementObject)managementObjectEnumerator.Current;
						// Each property is read only when present, so a missing value keeps the
						// empty string and ToString is never called on null.
						if (managementObject[ContextConsumer.smethod_0(31045)] != null)
						{
							firstDetail = managementObject[ContextConsumer.smethod_0(31045)].ToString();
						}
						if (managementObject[ContextConsumer.smethod_0(31070)] != null)
						{
							secondDetail = managementObject[ContextConsumer.smethod_0(31070)].ToString();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so the constructor still completes
				// when this query fails.
				ParserTagStruct.GetInstance().Log(ContextConsumer.smethod_0(31058));
				ParserTagStruct.GetInstance().LogException(ex);
			}
		}

		internal static bool PostWrapper()
		{
			return true;
		}

		internal static bool PublishWrapper()
		{
			return false;
		}
	}
}
