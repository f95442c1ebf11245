/*
 * Records SLTD write operations in WisdmOperationsArchive, each as a WisdmOperation with its kind,
 * the affected document item id and a name/value list of the call's parameters. The parameter list
 * is built by reflecting over the public properties of whatever object is passed, so typed
 * parameter classes and anonymous objects are handled alike. Every archive method catches and logs
 * its own exceptions, so a failed archive never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VelviRa.Common;
using WebServiceHelper.Wisdm.Parameters;
using WebServiceHelper.Wisdm.Results;
using WisdmDesktopAppShared.DAL;

namespace WismdDesktopAppWF.DAL
{
	public static class WisdmSltdOperationsArchiveHelper
	{
		#region ChangeRetentionDate

		/// <summary>
		/// A retention-date change is archived as a ChangeRetentionDate of the record id from the answer.
		/// </summary>
		internal static void ArchiveChangeRetentionDate(ChangeRetentionDateParameter parameters, CreateOrUpdateSltdRecordAnswer answer)
		{
			try
			{
				WisdmOperationsArchive.AddOperation(new WisdmOperation
				{
					Operation = WisdmOperation.eWisdmOperation.ChangeRetentionDate,
					ResultDocItemId = answer.Document_Item_Id,
					Parameters = BuildParametersList(parameters),
				});
			}
			catch (Exception ex)
			{
				// Any failure, including a null answer when reading Document_Item_Id, is logged
				// here and not rethrown.
				Logger.WriteException(ex, "");
			}
		}

		#endregion

		#region CreateOrUpdateSltdRecord 

		internal static void ArchiveCreateOrUpdateSltdRecord(SltdRecordParameter parameters, CreateOrUpdateSltdRecordAnswer answer)
		{
			try
			{
				WisdmOperationsArchive.AddOperation(new WisdmOperation
				{
					Operation = WisdmOperation.eWisdmOperation.CreateOrUpdate,
					ResultDocItemId = answer.Document_Item_Id,
					Parameters = BuildParametersList(parameters),
				});
			}
			catch (Exception ex)
			{
				Logger.WriteException(ex, "");
			}
		}
		#endregion

		#region DeleteSltdRecord

		internal static void ArchiveDeleteSltdRecord(string documentItemId, AnswerXml answer)
		{
			try
			{
				// An anonymous object lets BuildParametersList produce one parameter, e.g. Name
				// "documentItemId" and Value "42" for id "42".
				var parameters = new
				{
					documentItemId // Document ID to be deleted 
				};

				WisdmOperationsArchive.AddOperation(new WisdmOperation
				{
					Operation = WisdmOperation.eWisdmOperation.Delete,
					ResultDocItemId = documentItemId,
					Parameters = BuildParametersList(parameters),
				});
			}
			catch (Exception ex)
			{
				Logger.WriteException(ex, "");
			}
		}
		#endregion

		#region BuildCreateOrUpdateWisdmOperation

		private static List<WisdmOperationParameter> BuildParametersList(object parameters)
		{
			// A null input gives a null list, not an empty one.
			if (parameters == null)
				return null;
			List<WisdmOperationParameter> parms = new List<WisdmOperationParameter>();
			foreach (PropertyInfo pi in parameters.GetType().GetProperties())
			{
				object propValue = pi.GetValue(parameters);
				// Null property values are stored as empty strings, and other values use their
				// ToString result.
				string propValueStr = propValue?.ToString() ?? string.Empty;

				parms.Add(new WisdmOperationParameter { Name = pi.Name, Value = propValueStr });
			}

			return parms;
		}

		#endregion

	}
}
