/*
 * Records completed record operations in a shared archive after the service call returns. Each
 * archive method builds a WisdmOperation holding the operation kind, the result's item id, and the
 * request's public properties, which BuildParametersList flattens into name/value pairs. It then
 * adds the operation through WisdmOperationsArchive.AddOperation. Any exception is logged and
 * swallowed, so a failed archive does not propagate to the caller.
 */
using VelviRa.Common;
using System;
using System.Collections.Generic;
using System.Reflection;
using WebServiceHelper.Wisdm.SMV.Parameters;
using WebServiceHelper.Wisdm.SMV.Results;
using WisdmDesktopAppShared.DAL;

namespace WisdmSmvDesktopAppWF.DAL
{
  public static class WisdmSmvOperationsArchiveHelper
  {
    #region SMV Record
    internal static void ArchiveCreateOrUpdateSmvRecord(SmvRecordParameter parameters, CreateOrUpdateSmvRecordAnswer answer)
    {
      try
      {
        // Vehicle_Item_Id is read from answer here, so a null answer ends in the catch and nothing
        // is archived.
        WisdmDesktopAppShared.DAL.WisdmOperation op = new WisdmDesktopAppShared.DAL.WisdmOperation
        {
          Operation = WisdmOperation.eWisdmOperation.CreateOrUpdate,
          ResultDocItemId = answer.Vehicle_Item_Id,
          Parameters = BuildParametersList(parameters)
        };

        WisdmDesktopAppShared.DAL.WisdmOperationsArchive.AddOperation(op);
      }
      catch (Exception ex)
      {
        Logger.WriteException(ex, "");
      }
    }

    internal static void ArchiveDeleteSmvRecord(string documentItemId, AnswerXml answer)
    {
      try
      {
        // Wraps the id in an anonymous object so the reflection step records it as a single
        // parameter named documentItemId.
        var myModel = new { documentItemId };

        WisdmDesktopAppShared.DAL.WisdmOperation op = new WisdmDesktopAppShared.DAL.WisdmOperation
        {
          Operation = WisdmDesktopAppShared.DAL.WisdmOperation.eWisdmOperation.Delete,
          ResultDocItemId = documentItemId,
          Parameters = BuildParametersList(myModel)
        };

        WisdmDesktopAppShared.DAL.WisdmOperationsArchive.AddOperation(op);
      }
      catch (Exception ex)
      {
        Logger.WriteException(ex, "");
      }
    }
    #endregion SMV Record


    #region SMV Change Retention Date
    internal static void ArchiveChangeRetentionDate(ChangeRetentionDateParameter parameters, CreateOrUpdateSmvRecordAnswer answer)
    {
      try
      {
        WisdmDesktopAppShared.DAL.WisdmOperation op = new WisdmDesktopAppShared.DAL.WisdmOperation
        {
          Operation = WisdmOperation.eWisdmOperation.ChangeRetentionDate,
          ResultDocItemId = answer.Vehicle_Item_Id,
          Parameters = BuildParametersList(parameters)
        };

        WisdmDesktopAppShared.DAL.WisdmOperationsArchive.AddOperation(op);
      }
      catch (Exception ex)
      {
        Logger.WriteException(ex, "");
      }
    }
    #endregion SMV Change Retention Date


    #region Common code
    /// <summary>
    /// Iterates the properties in the supplied object. Returns a list of the Name and Values.
    /// </summary>
    private static List<WisdmOperationParameter> BuildParametersList(object parameters)
    {
      // Null input gives a null list, not an empty one.
      if (parameters == null) return null;

      List<WisdmOperationParameter> listSaveParameters = new List<WisdmOperationParameter>();

      // Reads public properties one level deep; nested objects are recorded only by their ToString
      // text.
      PropertyInfo[] properties = parameters.GetType().GetProperties();
      foreach (PropertyInfo property in properties)
      {
        string name = property.Name;
        object propertyValueObject = property.GetValue(parameters);

        // Null values become empty strings, so null and empty cannot be told apart in the archive.
        string valueString = (propertyValueObject == null) ? string.Empty : propertyValueObject.ToString();

        listSaveParameters.Add(new WisdmOperationParameter
        {
          Name = property.Name,
          Value = valueString
        });
      }

      return listSaveParameters;
    }
    #endregion Common code
  }
}
