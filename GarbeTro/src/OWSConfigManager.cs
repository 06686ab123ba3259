/*
 * Holds the local setup in memory: a BAC code and SQL server name read once from OWS.xml beside
 * the executing assembly, plus a dealership name and state fetched whenever that file is read or
 * saved. OWSConfigManager.Settings loads the file lazily and caches the object, and
 * ConnectionString builds the database connection string from its server name. OWSSettings.ReadXml
 * fills the two file values, then queries the database through ConnectionString, which calls back
 * into Settings. It then asks a Worker in a separate AppDomain for the state.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;

namespace GarbeTro
{
  internal class OWSSettings
  {
    #region Constants
    private const string XML_SETUPINFO = "SetupInfo";
    private const string XML_BACCODE = "BACCode";
    private const string XML_DEALERNAME = "DealerName";
    private const string XML_ADDRESS1 = "Address1";
    private const string XML_ADDRESS2 = "Address2";
    private const string XML_ADDRESS3 = "Address3";
    private const string XML_CITY = "City";
    private const string XML_STATE = "State";
    private const string XML_ZIP = "ZipCode";
    private const string XML_COUNTRY = "Country";
    private const string XML_LANGUAGE = "Language";
    private const string XML_LOCALSETUP = "LocalSetup";
    private const string XML_SECONDARYDEALERID = "BACCode";
    private const string XML_SQLSETUP = "SqlSetup";
    private const string XML_SERVERNAME = "ServerName";
    #endregion

    #region Private Variables
    private string _bacCode;
    private string _serverName;
    private string _dealershipName;
    private string _dealerState;
    #endregion

    #region Properties

    internal string BACCode {
      get { return _bacCode; }
      set { if (value == null) {
              _bacCode = string.Empty;
            } else {
              _bacCode = value;
            }
      }
    }

    internal string ServerName {
      get { return _serverName; }
      set { if (value == null) {
              _serverName = string.Empty;
            } else {
              _serverName = value;
            }
      }
    }

    internal string DealershipName {
      get { return _dealershipName; }
      set { if (value == null) {
              _dealershipName = string.Empty;
            } else {
              _dealershipName = value;
            }
      }
    }

    #endregion

    #region Dealer State
    internal string DealerState {
      get { return _dealerState; }
      set { if (value == null) {
              _dealerState = string.Empty;
            } else {
              _dealerState = value;
            }
      }
    }
    #endregion

    #region XML Serializable Methods
    internal System.Xml.Schema.XmlSchema GetSchema() {
      return null;
    }

    internal void ReadXml(XmlReader reader) {
      reader.MoveToContent();

      // The file must hold SetupInfo containing LocalSetup/BACCode followed by
      // SqlSetup/ServerName, in that order; any other order or name makes ReadStartElement or
      // ReadElementString throw XmlException. ServerName must be set before ReadDealershipName
      // runs, because the connection string is built from it.
      reader.ReadStartElement(XML_SETUPINFO);
      reader.ReadStartElement(XML_LOCALSETUP);
      BACCode = reader.ReadElementString(XML_BACCODE);
      reader.ReadEndElement();
      reader.ReadStartElement(XML_SQLSETUP);
      ServerName = reader.ReadElementString(XML_SERVERNAME);
      reader.ReadEndElement();

      reader.ReadEndElement();
      ReadDealershipName();
      PickupDealershipState();
    }

    internal void WriteXml(XmlWriter writer) {
      writer.WriteStartElement(XML_SETUPINFO);
      writer.WriteStartElement(XML_LOCALSETUP);
      writer.WriteElementString(XML_BACCODE, BACCode);
      writer.WriteEndElement();
      writer.WriteStartElement(XML_SQLSETUP);
      writer.WriteElementString(XML_SERVERNAME, ServerName);
      writer.WriteEndElement();
      writer.WriteEndElement();
      // Saving also refreshes the dealership name and state, using the values just written.
      ReadDealershipName();
      PickupDealershipState();
    }
    #endregion

    #region Read Dealership Name/State
    private void ReadDealershipName()
    {
      // ConnectionString reads Settings again; during the first load this returns the object being
      // filled, since ReadConfigFile stores it before calling ReadXml. An empty connection string
      // makes Open throw, which the outer catch hands to HandleException.
      using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(OWSConfigManager.ConnectionString))
      {
        try
        {
          conn.Open();
          string stmt = "EXECUTE Select_Bac @BAC_CODE = @BAC";
          System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand(stmt, conn);
          cmd.Parameters.Add(DbHelper.CreateParameter("@BAC", System.Data.SqlDbType.VarChar, 15, this.BACCode));
          System.Data.SqlClient.SqlDataReader dr = cmd.ExecuteReader();
          try
          {
            // Each row overwrites DealershipName, so the last row wins; with no rows the name
            // keeps its previous value, which is null on a fresh object.
            while (dr.Read())
            {
              this.DealershipName = dr[XML_DEALERNAME].ToString();
            }
          }
          catch (Exception ex)
          {
            GarbeTro.Common.ModComm.HandleException(ex, "BAC Codes");
          }
          finally
          {
            dr.Close();
          }
        }
        catch (Exception ex)
        {
          GarbeTro.Common.ModComm.HandleException(ex, "BAC Codes", false);
        }
        finally
        {
          conn.Close();
        }
      }
    }

    private void PickupDealershipState()
    {
      // Worker is created by type name inside a new AppDomain, its DealerState result is assigned
      // here, and the domain is then unloaded.
      AppDomain dmsDomain = AppDomain.CreateDomain("Read DMS Files");

      Worker worker = (Worker)dmsDomain.CreateInstanceAndUnwrap(
      Assembly.GetExecutingAssembly().FullName, "GarbeTro.Worker");

      DealerState = worker.DealerState();

      AppDomain.Unload(dmsDomain);
    }
    #endregion
  }

  #region Manager Class
  /// <summary>
  /// Summary description for OWSConfigManager.
  /// </summary>
  internal class OWSConfigManager
  {
    #region Constants
    private const string OWSFILE = "OWS.xml";
    // The login ({1}) is the app setting DatabaseLogin of GarbeTro.exe.config.
    private const string CONNECTSTRING = @"Data Source={0};Initial Catalog=GarbeTro;{1};Connection Timeout=15";
    #endregion

    #region Variable Definitions
    private static OWSSettings _settings = null;
    private static string configFile;
    #endregion

    #region Settings Property
    internal static OWSSettings Settings
    {
      get
      {
        ReadConfigFile();
        return _settings;
      }
    }
    #endregion

    #region Save to File
    internal static bool SaveToFile()
    {
      // Returns false without touching the file when Settings was never read; otherwise the file
      // is overwritten, and a write failure is rethrown as a plain Exception carrying only the
      // inner message.
      if (_settings == null)
      {
        return false;
      }

      using (TextWriter writer = new StreamWriter(configFile, false))
      {
        XmlTextWriter xtw = new XmlTextWriter(writer);
        try
        {
          xtw.Formatting = System.Xml.Formatting.Indented;
          xtw.Indentation = 2;
          _settings.WriteXml(xtw);
          xtw.Flush();
        }
        catch (Exception ex)
        {
          throw new Exception("Error saving changes to OWS.xml config file : " + ex.Message);
        }
        finally
        {
          xtw.Close();
        }
      }
      return true;
    }
    #endregion

    #region Property ConnectionString
    static internal string ConnectionString
    {
      get
      {
        // The || stops at a null ServerName before Length is read. The setter never stores
        // null, but the field stays null when no config file was read.
        if (Settings.ServerName == null || Settings.ServerName.Length == 0)
        {
          return string.Empty;
        }

        // For example, ServerName SQL01 gives "Data Source=SQL01;Initial Catalog=GarbeTro;"
        // followed by the DatabaseLogin app setting and ";Connection Timeout=15".
        return string.Format(CONNECTSTRING, Settings.ServerName, System.Configuration.ConfigurationManager.AppSettings["DatabaseLogin"]);
      }
    }
    #endregion

    #region Private Methods
    static OWSConfigManager()
    {
      // Runs before any static member is used, so configFile always points to OWS.xml in the
      // directory of the executing assembly.
      configFile = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
      configFile = System.IO.Path.Combine(configFile, OWSFILE);
    }
    #endregion

    #region Read Config File
    private static void ReadConfigFile()
    {
      // Only the first call reads the file; later calls return the cached object, and nothing
      // reloads it after the file changes.
      if (_settings == null)
      {
        // _settings is assigned before ReadXml because ReadXml reaches ConnectionString, which
        // calls Settings and so this method again; if it were still null, each call would start
        // another load and recurse without end. If the file is missing, the fields stay null and
        // ConnectionString returns an empty string.
        _settings = new OWSSettings();
        if (System.IO.File.Exists(configFile))
        {
          using (System.IO.StreamReader reader = new System.IO.StreamReader(configFile))
          {
            System.Xml.XmlTextReader xtr = new System.Xml.XmlTextReader(reader);
            try
            {
              xtr.XmlResolver = null;
              // Whitespace nodes are dropped so the reads in ReadXml meet elements directly, even
              // in the indented layout SaveToFile writes.
              xtr.WhitespaceHandling = WhitespaceHandling.None;
              xtr.MoveToContent();
              _settings.ReadXml(xtr);
            }
            finally
            {
              xtr.Close();
            }
          }
        }
      }
    }
    #endregion
  }
  #endregion
}
