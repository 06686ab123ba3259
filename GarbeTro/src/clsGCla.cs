/*
 * Collects repair orders built from database rows and serializes them, with an application-area
 * header, into one indented XML message. AddRepairOrder(RepairOrderData) reads the first row of
 * the order table and resolves the advisor ID through GetFordID. It then passes those values and
 * the child tables to the long overload, which builds a RepairOrder and stores it under the next
 * integer key. WriteXml fills the shared application area, then writes the envelope, a Process
 * element and each stored order in key order into the caller's stream. Orders are only ever added,
 * so the keys stay 0, 1, 2 and so on, and the index loop in WriteXml depends on that.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Xml;
using GarbeTro.Common;

#endregion

namespace GarbeTro
{
    internal class clsGCla
    {
        /// <summary>
        /// Header data for each message; WriteXml overwrites its sender dealer, task and message
        /// fields on every call, so any values set on those fields beforehand are lost.
        /// </summary>
        private clsSend _AppArea = new clsSend();
        /// <summary>
        /// Keyed by insertion position (0 for the first order added), not by RO number, so adding
        /// the same RO twice stores it twice.
        /// </summary>
        private Dictionary<int, RepairOrder> _repairOrderList = new Dictionary<int, RepairOrder>();
        /// <summary>
        /// Read into each RepairOrder at the moment it is added; changing it later does not affect
        /// orders already stored.
        /// </summary>
        public bool IncludeCounts = true;

        internal clsSend AppArea
        {
            get { return _AppArea; }
        }

        /// <summary>
        /// Builds a new array on every call, so callers can reorder or resize it without touching
        /// the stored list.
        /// </summary>
        internal RepairOrder[] RepairOrders
        {
            get
            {
                if (_repairOrderList == null)
                {
                    return null;
                }
                var _return = new RepairOrder[_repairOrderList.Count];
                _repairOrderList.Values.CopyTo(_return, 0);
                return _return;
            }
        }

        /// <summary>
        /// Returns true whenever it finishes; any exception from the writer or from an order's
        /// CreateRepairOrder reaches the caller. Disposing the writer leaves the stream open,
        /// because CloseOutput keeps its default of false.
        /// </summary>
        internal bool WriteXml(Stream output)
        {
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.NewLineOnAttributes = true;
            using (var writer = XmlWriter.Create(output, settings))
            {
                // These header values are set right before the header is written, so the dealer
                // code comes from the configuration current at write time.
                _AppArea.SenderDealerNumberID = OWSConfigManager.Settings.BACCode;
                _AppArea.SenderTaskID = "RepairOrder";
                _AppArea.ServiceMessageID = "ONE Warranty Solution";

                writer.WriteStartDocument();

                XmlHelper.WriteStarEnvelope("ProcessRepairOrder",
                                            "urn:ford/WarrantyClaim/Extended/RepairOrder/v1.0 ..\\BODs\\ProcessRepairOrderExt.xsd",
                                            "5.2.4", "Production",
                                            writer);
                // The write time is the timestamp, so two runs over the same orders do not produce
                // identical output.
                _AppArea.CreateApplicationArea(writer, @"http://www.starstandard.org/STAR/5", DateTime.Now, "1.0");

                writer.WriteStartElement("ProcessRepairOrderDataArea", @"http://www.starstandard.org/STAR/5");
                writer.WriteStartElement("Process", @"http://www.starstandard.org/STAR/5");
                // An empty Process element carrying only the acknowledgeCode attribute precedes
                // the orders inside the data area.
                writer.WriteStartAttribute("acknowledgeCode");
                writer.WriteValue("Never");
                writer.WriteEndAttribute();
                writer.WriteEndElement();

                // Looks up keys 0 to Count-1 directly; this works only because AddRepairOrder uses
                // the running count as the key, so every index in that range exists.
                for (int i = 0; i < _repairOrderList.Count; i++)
                {
                    _repairOrderList[i].CreateRepairOrder(writer, @"http://www.starstandard.org/STAR/5");
                }
                //Close ProcessRepairOrderDataArea
                writer.WriteEndElement();
                // Pushes buffered output into the stream before the writer is disposed.
                writer.Flush();
            }
            return true;
        }

        internal void AddRepairOrder(RepairOrderData value)
        {
            // Only the first row is read; an empty table throws here, and a DBNull in Fleet,
            // FranchiseVehicle or OpenDate makes the casts below throw.
            DataRow row = value.REPAIRORDER.Rows[0];
            // The dealer-system advisor ID is translated through a database lookup with employee
            // type "A"; when the lookup finds nothing or fails, an empty string becomes the
            // advisor.
            AddRepairOrder(row["RO_Num"].ToString(), row["BAC"].ToString(), row["DriverCard"].ToString(),
                           row["DriverName"].ToString(), row["SpecialVehicleDesc"].ToString(),
                           row["EngineHoursOpenRO"].ToString(),
                           row["VIN"].ToString(), (bool)row["Fleet"], row["FleetCoName"].ToString(),
                           row["FleetPONum"].ToString(), (DateTime)row["OpenDate"],
                           GetFordID(row["AdvisorID_DMS"].ToString(), row["BAC"].ToString(), "A"), row["Odometer"].ToString(), (bool)row["FranchiseVehicle"],
                           row["CustName"].ToString(), row["VehicleLicense"].ToString(), row["VehicleLicenseState"].ToString(),
                           value.REPAIRORDERJOB, value.SERVICEPARTS, value.SERVICELABOR, value.SERVICELABOR_TECH, value.SERVICELABOR_SUBLET,
                           value.MISCEXPENSES, value.DIAGNOSTIC_CODES, value.APPROVAL_CODES, value.SERVICECAMPAIGNS, value.MISCEXPENSES, value.SPLITS, value.TRANSPORTATION, 
                            value.DAMAGE_CODES);
        }

        internal void AddRepairOrder(string RONum, String DealerBac, string DriverCard, string DriverName, String SpecialVehicleDesc, string EngineHours,
                                            String VehicleVin, bool Fleet, String FleetCoName, string FleetPONum, DateTime OpenDate,
                                            String Advisor, string Odometer, Boolean FranchiseVehicle, String CustName, string VehicleLicense,
                                            string VehicleLicenseState,
                                            DataTable Repairs, DataTable Parts, DataTable LaborTime, DataTable LaborTechs, DataTable LaborSublets, DataTable NetItems,
                                            DataTable Codes, DataTable ApprovalCodes, DataTable ServiceCampaigns, DataTable MiscExpenses, DataTable Splits, DataTable TransportationDT,
                                            DataTable DamageCodesDT)
        {
            // The replacement dictionary starts empty, so keys restart at 0 in that case.
            if (_repairOrderList == null)
            {
                _repairOrderList = new Dictionary<int, RepairOrder>();
            }

            var repairOrder = new RepairOrder();
            repairOrder.IncludeCounts = IncludeCounts;
            repairOrder.RoNum = RONum;
            repairOrder.BAC = DealerBac;
            repairOrder.DriverCard = DriverCard;
            repairOrder.DriverName = DriverName;
            repairOrder.SpecialVehicleDesc = SpecialVehicleDesc;
            repairOrder.EngineHours = EngineHours;
            repairOrder.VIN = VehicleVin;
            repairOrder.Fleet = Fleet;
            repairOrder.FleetCoName = FleetCoName;
            repairOrder.FleetPONum = FleetPONum;
            repairOrder.JobCardOpenDate = OpenDate;
            repairOrder.AdvisorID = Advisor;
            repairOrder.Odometer = Odometer;
            repairOrder.FranchiseVehicle = FranchiseVehicle;
            repairOrder.CustName = CustName;
            repairOrder.VehicleLicense = VehicleLicense;
            repairOrder.VehicleLicenseState = VehicleLicenseState;

            // Child rows are attached before the order is stored, so an exception in AddJobs
            // leaves the list unchanged.
            repairOrder.AddJobs(Repairs, Parts, LaborTime, LaborTechs, LaborSublets, NetItems, Codes, ApprovalCodes, ServiceCampaigns, MiscExpenses, Splits, TransportationDT, DamageCodesDT);

            // Count as the key gives 0 for the first order, 1 for the second, and so on; Add
            // cannot hit a duplicate while entries are only added.
            _repairOrderList.Add(_repairOrderList.Count, repairOrder);
        }

        /// <summary>
        /// Returns the trimmed EmpFordId of the first row the procedure returns, or an empty string
        /// when there is no row or any step fails; errors go to ModComm.HandleException instead of
        /// being thrown. It opens and closes its own connection on every call.
        /// </summary>
        internal static string GetFordID(string DMSID, string BAC, string EmpType)
        {
            string return_value = string.Empty;
            var _OWSConnection = new SqlConnection(OWSConfigManager.ConnectionString);
            try
            {
                _OWSConnection.Open();

                var _fillCommand =
                    new SqlCommand(
                        "EXECUTE Select_Advisor_Tech_Ford_Id @BAC_CODE = @BAC, @EMP_TYPE = @EMPTYPE, @EMP_ID = @EMPID",
                        _OWSConnection);
                // The statement binds these by name to the procedure's arguments, so the order in
                // which they are added does not matter.
                _fillCommand.Parameters.Add(DbHelper.CreateParameter("@BAC", SqlDbType.VarChar, 15, BAC));
                _fillCommand.Parameters.Add(DbHelper.CreateParameter("@EMPTYPE", SqlDbType.VarChar, 1, EmpType));
                _fillCommand.Parameters.Add(DbHelper.CreateParameter("@EMPID", SqlDbType.VarChar, 5, DMSID));

                SqlDataReader theReader = _fillCommand.ExecuteReader();

                try
                {
                    // Only the first row is used even if several come back.
                    if (theReader.HasRows)
                    {
                        theReader.Read();
                        return_value = theReader["EmpFordId"].ToString().Trim();
                    }
                }
                catch (Exception ex)
                { ModComm.HandleException(ex, "GetFordID"); }
                finally
                {
                    // Closes the reader on both the success and the error path, before the outer
                    // finally closes the connection.
                    theReader.Close();
                }
            }
            catch (Exception ex)
            { ModComm.HandleException(ex, "GetFordID"); }
            finally
            {
                // Also runs when Open failed; Close on a connection that never opened does not
                // throw.
                _OWSConnection.Close();
            }
            return return_value;
        }
    }
}
