/*
 * Converts designations to and from a '#'-joined text. Plain tokens are rigid path segments.
 * Tokens prefixed "[s]" carry string metadata and those prefixed "[v]" carry a number with an
 * optional unit. Tokens prefixed "[c]" are control tokens that are read and dropped. FromREF17
 * classifies each token through DecodeToken and keeps the order in which metadata keys appear.
 * ToREF17 writes the rigid path first and then each metadata item, packed by PackMetadata. Numbers
 * are written and read in the invariant culture, so the text round-trips.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RENDALOR.UoM.Interfaces;
using Newtonsoft.Json;
using Toolbox.Declarations;
using Toolbox.Declarations.Data;
using Toolbox.General.Data;
using Toolbox.General.EndpointTree;
using Toolbox.General.Metadata;

namespace Toolbox.General.Helper
{
   public static class DesignationHelper
  {
       private enum TokenType{Rigid, String, Numeric, Other}
     private const string StringMetadataIdentifier = "[s]";
     private const string ValueMetadataIdentifier = "[v]";
     private const string ConrolIdentifier = "[c]";

     public static DesignationOrdered FromREF17(string data)
     {
        List<string> pOrder = new List<string>();
        List<string> pRigidPath = new List<string>();
        Description pDesription = new Description();

        // Empty entries are removed, so "a##b" gives two tokens and a leading or trailing '#' adds
        // nothing.
        string[] tokens = data.Split(new []{"#"},StringSplitOptions.RemoveEmptyEntries);

        foreach (string token in tokens)
        {
           string pKey;
           string pVal;
           TokenType pTokenType = DecodeToken(token, out pKey, out pVal);
           switch (pTokenType)
           {
              case TokenType.Rigid:
                 pRigidPath.Add(pKey);
                 break;
              case TokenType.String:
                 pDesription.AddStringMatadata(pKey,pVal,null);
                 pOrder.Add(pKey);
                 break;
              case TokenType.Numeric:
                 IData pData = ParseValue(pVal);
                 // One unreadable numeric token makes the whole designation null rather than being
                 // skipped.
                 if (pData == null) return null;
                 pDesription.AddNumeicalMetaData(pKey, pData);
                 pOrder.Add(pKey);
                 break;
              // Control tokens are not kept, so ToREF17 never writes them back.
              case TokenType.Other:
                 break;
              default:
                 throw new ArgumentOutOfRangeException();
           }

        }

        return new DesignationOrdered(pRigidPath, pDesription, pOrder);

     }

     public static string ToREF17(this IDesignation designation)
     {
        // Without a rigid path the result is empty even when metadata exist.
        if (designation.RigidPath.Count == 0) return string.Empty;

        ToolboxFormatOptions pOptions=new ToolboxFormatOptions(CultureInfo.InvariantCulture);
        IFamilyGroup pGroup = UnitOperations.FamilyGroup;


        List<string> pTokens = new List<string>(designation.RigidPath);
        foreach (IMetaData md in designation.Description.AllMetaData)
        {
           string pValue = DataValueTools.GetMedaDataText(md, pOptions, pGroup);
           // Only IDataMetaData is marked "[v]"; every other kind is written as "[s]".
           pTokens.Add(PackMetadata(md.Name,pValue,md is IDataMetaData));
        }

        return string.Join("#", pTokens);
     }

    
     

     private static IData ParseValue(string str)
     {
        // Signs are removed one character at a time, so ">= 5 mg/L" becomes " 5 mg/L". The
        // qualifier is lost and the data are always marked Exact.
        string[] splitchars = new string[] {"<", "=", ">", "<=", ">="};
        foreach (string s in splitchars)
           str = str.Replace(s, "");
        
        // The first token is the number and the second the unit; any further tokens are ignored.
        string[] tokens = str.Split(new []{" "},StringSplitOptions.RemoveEmptyEntries);
        if (tokens.Length == 0) return null;

        double pValue;
        if (!double.TryParse(tokens[0],NumberStyles.Any,CultureInfo.InvariantCulture, out pValue)) return null;

        IUnitInfo pUnit = NoUnit.UnknownDataType;

        if (tokens.Length > 1)
        {
           string pUnitStr = tokens[1];
            IFamilyGroup pFamily = UnitOperations.FamilyGroup;
            pUnit = pFamily.Unit(pUnitStr);
        }

        // A unit the family group cannot resolve yields null, which FromREF17 turns into a null
        // designation.
        if (pUnit !=null) return new ToolboxData(pValue,DataQualifier.Exact, pUnit);

        return null;
     }

     /// <summary>
     /// A rigid token is returned whole as the key with a null value. A prefixed token is split at
     /// its first ':', so "[v]Dose:5 mg/kg" gives key "Dose" and value "5 mg/kg", and the value may
     /// contain more colons. A prefixed token without ':' throws, and the exception propagates out
     /// of FromREF17.
     /// </summary>
     private static TokenType DecodeToken(string token, out string key, out string value)
     {
        key = null;
        TokenType pType=TokenType.Rigid;

        if (token.StartsWith(StringMetadataIdentifier))
        {
           token = token.Remove(0, StringMetadataIdentifier.Length);
           pType = TokenType.String;
        } else if (token.StartsWith(ValueMetadataIdentifier))
        {
           token = token.Remove(0, ValueMetadataIdentifier.Length);
           pType = TokenType.Numeric;
        }
        else if(token.StartsWith(ConrolIdentifier))
        {
           token = token.Remove(0, ConrolIdentifier.Length);
           pType = TokenType.Other;
        }
        else
        {
           key = token;
           value = null;
           return TokenType.Rigid;
        }
        
        

        string[] pDefinition = token.Split(new char[] {':'}, 2);
        if (pDefinition.Length!=2) throw new InvalidOperationException();
        key = pDefinition[0];
        value = pDefinition[1];

        return pType;

     }

     /// <summary>
     /// For the text to read back the same, a key must not contain ':', and neither key nor value
     /// may contain '#'.
     /// </summary>
     private static string PackMetadata(string key, string value, bool isValueData)
     {
        string pIdentification = isValueData ? ValueMetadataIdentifier: StringMetadataIdentifier;

        return String.Format("{0}{1}:{2}", pIdentification, key, value);
     }
   }
}
