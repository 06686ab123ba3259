/*
 * Reads a status response XML file into a four-level object tree: advisories hold dispositions,
 * dispositions hold repair orders, repair orders hold jobs, and jobs hold exception codes.
 * LoadFile finds each advisory element and passes its header to clsReadStatus.ReadDisposition. At
 * each level, a Read method walks the direct children of its node by local name, builds one new
 * object, fills it, appends it to its own list, and passes deeper nodes on to the next level's
 * Read method. Every list is an int-keyed dictionary created on first use and exposed as an array
 * copied on each read, so a level that never saw a matching element reports null rather than an
 * empty array. Unrecognised elements are skipped at every level.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using GarbeTro.Common;
using System.Windows.Forms;

namespace GarbeTro
{
    /// <summary>
    /// Processes the DMS response file into a collection of ServiceProcessingAdvisory (BODIDs = ServiceProcessingAdvisory, BOD Noun = Statuses). The advisories are then posted up to OW to update the status of all the transactions sent by that DMS location.
    /// </summary>
    class clsReadStatus
    {
        /// <summary>
        /// Keyed by the list's count at the moment of adding, so keys run 0, 1, 2 in reading order.
        /// It stays null until the first header is read and is never cleared, so a second LoadFile
        /// on the same instance appends to the first file's advisories.
        /// </summary>
        private Dictionary<int, ServiceProcessingAdvisory> _ServiceAdvisoryList;
        
        internal ServiceProcessingAdvisory[] ServiceAdvisory
        {
            get 
            {
                // Returns null, not an empty array, when no advisory header has been read,
                // including for a file that only has an empty data area, so callers must check for
                // null.
                if (_ServiceAdvisoryList == null) { return null; }
                // A fresh array is built on every call, so replacing entries in it leaves the list
                // untouched, though the advisory objects themselves are shared.
                ServiceProcessingAdvisory[] tmpArry = new ServiceProcessingAdvisory[_ServiceAdvisoryList.Count];
                _ServiceAdvisoryList.Values.CopyTo(tmpArry, 0);
                return tmpArry; 
            }
        }

        /// <summary>
        /// Loads the .000 file that we received from the DMS
        /// </summary>
        /// <param name="FileName"></param>
        /// <returns></returns>
        internal bool LoadFile(string FileName)
        {
            XmlDocument XMLDoc = new XmlDocument();
            // With no resolver, the parser fetches no external DTD or entity that the file refers
            // to.
            XMLDoc.XmlResolver = null;
            XmlNodeList BODNodes;

            try
            {
                XMLDoc.Load(FileName);
                // GetElementsByTagName matches the qualified name with its prefix included, so an
                // advisory written with a different namespace prefix is not found and the fallback
                // below is taken.
                BODNodes = XMLDoc.GetElementsByTagName("star:ServiceProcessingAdvisory"); //Just in case there are ever multiple function BODs in the file
                if (BODNodes.Count > 0)
                {
                    foreach (XmlNode tmpNode in BODNodes)
                    {
                        // Only the direct children of each advisory are examined, so a header
                        // nested any deeper is not read.
                        foreach (XmlNode element in tmpNode)
                        {
                            switch (element.LocalName)
                            {
                                case "ServiceProcessingAdvisoryHeaderExtended":
                                    ReadDisposition(element);
                                    break;
                            }
                        }
                    }

                }
                else
                {
                    // Reached when no advisory element exists. A data area with no advisories
                    // counts as a valid empty response and ends with true and a null
                    // ServiceAdvisory, while a file with neither is passed to ModComm.HandleBod
                    // and reported as a failure.
                    BODNodes = XMLDoc.GetElementsByTagName("star:ShowServiceProcessingAdvisoryDataArea");
                    if (BODNodes.Count == 0)
                    {
                        ModComm.HandleBod(XMLDoc, true);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A load or parse error reports false, but any advisories added before the error
                // stay in the list.
                ModComm.HandleException(ex, "clsTransSum");
                return false;
            }
            // True also covers a file whose advisories held no header element, which likewise
            // leaves the list null.
            return true;
        }

        /// <summary>
        /// Disposition is a reverse of the CMF Status Action Document. A Disposition is the same thing as a status, yes, but this is the terminology that the new dealer systems are using.
        /// </summary>
        /// <param name="Node"></param>
        internal void ReadDisposition(XmlNode Node)
        {
            // Each call adds exactly one advisory, even when the header has none of the expected
            // children, in which case the advisory keeps its empty strings and default date.
            if (_ServiceAdvisoryList == null) { _ServiceAdvisoryList = new Dictionary<int, ServiceProcessingAdvisory>(); }

            ServiceProcessingAdvisory tmpSPA = new ServiceProcessingAdvisory();

            foreach (XmlNode element in Node)
            {
                switch (element.LocalName)
                {
                    case "DocumentDateTime":
                        DateTime ParsedDate = new DateTime();
                        // TryParse follows the current culture, and a failed parse falls back to
                        // the default DateTime. ToUniversalTime then treats an unspecified or
                        // local value as local time, so a value written as 10:00 with a -05:00
                        // offset ends as 15:00 UTC.
                        if (!DateTime.TryParse(element.InnerText.ToString(), out ParsedDate))
                        {
                            ParsedDate = new DateTime();
                        }
                        tmpSPA.GenerationDate = ParsedDate.ToUniversalTime();
                        break;
                    case "DealerParty":
                        foreach (XmlNode child in element)
                        {
                            switch (child.LocalName)
                            {
                                case "PartyID":
                                    // If the party lists PartyID or LocationID more than once, the
                                    // last one read wins.
                                    tmpSPA.BAC = child.InnerText.ToString();
                                    break;
                                case "LocationID":
                                    tmpSPA.LocationID = child.InnerText.ToString();
                                    break;
                            }
                        }
                        break;
                    case "DispositionPaymentsExtended":
                        // Every DispositionPaymentsExtended child adds its own disposition to this
                        // advisory, in document order.
                        tmpSPA.ReadDisposition(element);
                        break;
                }
            }

            _ServiceAdvisoryList.Add(_ServiceAdvisoryList.Count, tmpSPA);
        }
    }

    /// <summary>
    /// A ServiceProcessingAdvisory is the same thing as a status.
    /// </summary>
    class ServiceProcessingAdvisory
    {
        private DateTime _GenerationDate = new DateTime();
        private string _BAC = String.Empty;
        private string _LocationID = String.Empty;
        /// <summary>
        /// Created on the first ReadDisposition call, with the count at each add as the key, so
        /// keys never collide while nothing is removed.
        /// </summary>
        private Dictionary<int, Disposition> _DispositionList;

        internal DateTime GenerationDate { get { return _GenerationDate; } set { _GenerationDate = value; } }
        internal string BAC { get { return _BAC; } set { _BAC = value; } }
        internal string LocationID { get { return _LocationID; } set { _LocationID = value; } }
        internal Disposition[] Dispositions
        {
            get
            {
                if (_DispositionList == null) { return null; }
                Disposition[] tmpArry = new Disposition[_DispositionList.Count];
                _DispositionList.Values.CopyTo(tmpArry, 0);
                return tmpArry;
            }
        }

        /// <summary>
        /// a Disposition is the same thing as a status.
        /// </summary>
        /// <param name="Node"></param>
        internal void ReadDisposition(XmlNode Node)
        {
            if (_DispositionList == null) { _DispositionList = new Dictionary<int, Disposition>(); }

            Disposition tmpDisposition = new Disposition();

            foreach (XmlNode element in Node)
            {
                switch (element.LocalName)
                {
                    // Each RepairOrderReconciliation child adds another repair order to the same
                    // disposition, so a disposition with none reports a null RepairOrder array.
                    case "RepairOrderReconciliation": //RepairOrder
                        tmpDisposition.ReadRepairOrder(element);
                        break;
                }
            }

            _DispositionList.Add(_DispositionList.Count, tmpDisposition);
        }
    }
    /// <summary>
    /// One disposition from the response, holding only the repair orders read from its
    /// RepairOrderReconciliation children.
    /// </summary>
    class Disposition
    {
        private Dictionary<int, RepairOrderReconciliation> _RepairOrderList;

        internal RepairOrderReconciliation[] RepairOrder
        {
            get
            {
                if (_RepairOrderList == null) { return null; }
                RepairOrderReconciliation[] tmpArry = new RepairOrderReconciliation[_RepairOrderList.Count];
                _RepairOrderList.Values.CopyTo(tmpArry, 0);
                return tmpArry;
            }
        }

        internal void ReadRepairOrder(XmlNode Node)
        {
            if (_RepairOrderList == null) { _RepairOrderList = new Dictionary<int, RepairOrderReconciliation>(); }

            RepairOrderReconciliation tmpRepairOrder = new RepairOrderReconciliation();

            foreach (XmlNode element in Node)
            {
                switch (element.LocalName)
                {
                    case "DocumentID":
                        // A repeated DocumentID overwrites the earlier one, and an absent one
                        // leaves the repair order number empty.
                        tmpRepairOrder.RONum = element.InnerText.ToString();
                        break;
                    case "JobReconciliationExtended":
                        // Each JobReconciliationExtended child becomes a separate job on this
                        // repair order.
                        tmpRepairOrder.ReadJobReconciliation(element);
                        break;
                }
            }

            _RepairOrderList.Add(_RepairOrderList.Count, tmpRepairOrder);
        }
    }
    class RepairOrderReconciliation
    {
        private string _RONum = String.Empty;
        private Dictionary<int, JobReconciliation> _jobList;

        internal string RONum { get { return _RONum; } set { _RONum = value; } }
        internal JobReconciliation[] JobList
        {
            get
            {
                if (_jobList == null) { return null; }
                JobReconciliation[] tmpArry = new JobReconciliation[_jobList.Count];
                _jobList.Values.CopyTo(tmpArry, 0);
                return tmpArry;
            }
        }

        internal void ReadJobReconciliation(XmlNode Node)
        {
            if (_jobList == null) { _jobList = new Dictionary<int, JobReconciliation>(); }

            // One job is added per call, and fields whose elements are missing keep the starting
            // values set in JobReconciliation.
            JobReconciliation tmpJob = new JobReconciliation();

            foreach (XmlNode element in Node)
            {
                switch (element.LocalName)
                {
                    case "JobNumberString":
                        tmpJob.JobNum = element.InnerText.ToString();
                        break;
                    case "ApprovedAmount":
                        decimal ParsedAmount = 0;
                        // A missing or unparsable amount reads as 0, so it can't be told apart
                        // from a real zero approval. Parsing uses the invariant culture's decimal
                        // separator.
                        if (!decimal.TryParse(element.InnerText.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out ParsedAmount))
                        {
                            ParsedAmount = 0;
                        }
                        tmpJob.ApprovedAmt = ParsedAmount;
                        break;
                    case "DispositionReasonExtended":
                        // Status text and status code come from children of this element, and each
                        // ExceptionCodes child adds one entry to the job's exception list.
                        foreach (XmlNode child in element)
                        {
                            switch (child.LocalName)
                            {
                                case "DispositionStatusString":
                                    tmpJob.StatusDesc = child.InnerText.ToString();
                                    break;
                                case "DispositionStatusCode":
                                    tmpJob.StatusCode = child.InnerText.ToString();
                                    break;
                                case "ExceptionCodes":
                                    tmpJob.ReadException(child);
                                    break;
                            }
                        }
                        break;
                    case "ClaimOrigin":
                        tmpJob.ClaimSource = element.InnerText.ToString();
                        break;
                    case "ScheduledDeleteDate":
                        DateTime Parsed = new DateTime();
                        // An element that is present but unparsable yields the default DateTime
                        // converted to UTC, not the starting value of the field, so an absent date
                        // and a bad date end up with different values.
                        if (!DateTime.TryParse(element.InnerText.ToString(), out Parsed))
                        {
                            Parsed = new DateTime();
                        }
                        tmpJob.ScheduledDeleteDate = Parsed.ToUniversalTime();
                        break;
                    case "ClaimProcessingPeriod":
                        DateTime claimParsed = new DateTime();
                        // Parsed the same way as the delete date, with the same difference between
                        // a missing value and an unparsable one.
                        if (!DateTime.TryParse(element.InnerText.ToString(), out claimParsed))
                        {
                            claimParsed = new DateTime();
                        }
                        tmpJob.ClaimProcessingPeriod = claimParsed.ToUniversalTime();
                        break;
                }
            }

            _jobList.Add(_jobList.Count, tmpJob);
        }
    }
    class JobReconciliation
    {
        private string _JobNum = String.Empty;
        /// <summary>
        /// Starts at 0, the same value an unparsable amount produces.
        /// </summary>
        private decimal _ApprovedAmt;
        private string _StatusDesc = String.Empty;
        private string _StatusCode = String.Empty;
        private Dictionary<int, ExceptionCodes> _exceptionList;
        private string _ClaimSource = String.Empty;
        /// <summary>
        /// Starting value of both dates, parsed with the invariant culture so it does not depend on
        /// machine settings. It survives only when the matching element is absent.
        /// </summary>
        private DateTime _ScheduledDeleteDate = DateTime.Parse("12/31/1977", CultureInfo.InvariantCulture);
        private DateTime _ClaimProcessingPeriod = DateTime.Parse("12/31/1977", CultureInfo.InvariantCulture);

        internal string JobNum { get { return _JobNum; } set { _JobNum = value; } }
        internal decimal ApprovedAmt { get { return _ApprovedAmt; } set { _ApprovedAmt = value; } }
        internal string StatusDesc { get { return _StatusDesc; } set { _StatusDesc = value; } }
        internal string StatusCode { get { return _StatusCode; } set { _StatusCode = value; } }

        /// <summary>
        /// Null until ReadException has run at least once for this job.
        /// </summary>
        internal ExceptionCodes[] ExceptionList
        {
            get
            {
                if (_exceptionList == null) { return null; }
                ExceptionCodes[] tmpArry = new ExceptionCodes[_exceptionList.Count];
                _exceptionList.Values.CopyTo(tmpArry, 0);
                return tmpArry;
            }
        }

        internal string ClaimSource { get { return _ClaimSource; } set { _ClaimSource = value; } }
        internal DateTime ScheduledDeleteDate { get { return _ScheduledDeleteDate; } set { _ScheduledDeleteDate = value; } }
        internal DateTime ClaimProcessingPeriod { get { return _ClaimProcessingPeriod; } set { _ClaimProcessingPeriod = value; } }

        internal void ReadException(XmlNode Node)
        {
            if (_exceptionList == null) { _exceptionList = new Dictionary<int, ExceptionCodes>(); }

            // A code or text that is absent stays empty, and a repeated Code or ExceptionText
            // overwrites the earlier one.
            ExceptionCodes exceptionCode = new ExceptionCodes();

            foreach (XmlNode element in Node)
            {
                switch (element.LocalName)
                {
                    case "Code":
                        exceptionCode.ExceptionCode = element.InnerText;
                        break;
                    case "ExceptionText":
                        exceptionCode.ExceptionText = element.InnerText;
                        break;
                }
            }

            _exceptionList.Add(_exceptionList.Count, exceptionCode);
        }
    }
    /// <summary>
    /// A plain pair of strings for one exception on a job, filled only by
    /// JobReconciliation.ReadException.
    /// </summary>
    class ExceptionCodes
    {
        private string _ExceptionCode = String.Empty;
        private string _ExceptionText = String.Empty;

        internal string ExceptionCode { get { return _ExceptionCode; } set { _ExceptionCode = value; } }
        internal string ExceptionText { get { return _ExceptionText; } set { _ExceptionText = value; } }
    }
}
