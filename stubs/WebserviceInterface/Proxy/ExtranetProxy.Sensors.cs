// Stand-in for the Extranet web service client: the calls of 017_SensorReadOut's tabs — sensors
// (CONMONSense) and their verifications and documents, measuring devices (multimeters,
// microphones, probes), and the records of a transmitter calibration (verification values,
// functional and sensor tests). Each is kept in the data file like the other areas.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        public string GetSensorUrl(int sensorId) { return sensorId >= 0 ? GetBaseUrl() + "sensors/" + sensorId : GetBaseUrl() + "sensors/"; }

        /// <summary>Adds a record to a table; its id is returned.</summary>
        private static int AddRecord(XElement root, string table, string element, params object[] content)
        {
            XElement t = ExtranetStore.Table(root, table);
            int id = ExtranetStore.NextId(t);
            t.Add(new XElement(element, new XAttribute("id", id), content));
            return id;
        }

        /// <summary>Registers a sensor (equipment number, PCB, assignment, order); objects[0] is its SensorInfo.</summary>
        public SDT.SharedClasses.ExtranetResponse CreateSensor(long equipmentNr, string pcbSerialId, int assignedCompanyId, int garraliaOrderNo, string dealerPoNo, bool demo, string comment)
        {
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.Table(root, "sensors").Elements().Any(e => ExtranetStore.Long(e, "equipment_no") == equipmentNr))
                    return Error("Sensor " + equipmentNr + " already exists.", "Create sensor: refused.");
                int id = AddRecord(root, "sensors", "sensor",
                    new XAttribute("equipment_no", equipmentNr), new XAttribute("pcb_serial_id", pcbSerialId ?? string.Empty),
                    new XAttribute("assigned_company_id", assignedCompanyId), new XAttribute("garralia_po_no", garraliaOrderNo),
                    new XAttribute("po_no", dealerPoNo ?? string.Empty), new XAttribute("demo", demo), new XAttribute("comment", comment ?? string.Empty),
                    new XAttribute("created_by", m_userId));
                return SensorResponse(root, ExtranetStore.ById(root, "sensors", id), "Sensor " + equipmentNr + " created with id " + id + ".");
            });
        }

        /// <summary>The sensor of that equipment number (or, failing that, of that PCB serial id).</summary>
        public SDT.SharedClasses.ExtranetResponse LookupSensor(long equipmentNr, string pcbSerialId)
        {
            return ExtranetStore.Use(false, root =>
            {
                var sensors = ExtranetStore.Table(root, "sensors").Elements();
                XElement rec = sensors.FirstOrDefault(e => ExtranetStore.Long(e, "equipment_no") == equipmentNr)
                    ?? sensors.FirstOrDefault(e => !string.IsNullOrEmpty(pcbSerialId) && ExtranetStore.Str(e, "pcb_serial_id") == pcbSerialId);
                if (rec == null) return Error("Sensor not found.", "Lookup sensor " + equipmentNr + ": not found.");
                return SensorResponse(root, rec, "Lookup sensor " + equipmentNr + ": found.");
            });
        }

        /// <summary>The sensor of that Extranet id.</summary>
        public SDT.SharedClasses.ExtranetResponse LookupSensor(int sensorId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.ById(root, "sensors", sensorId);
                if (rec == null) return Error("Sensor not found.", "Lookup sensor id " + sensorId + ": not found.");
                return SensorResponse(root, rec, "Lookup sensor id " + sensorId + ": found.");
            });
        }

        private static SDT.SharedClasses.ExtranetResponse SensorResponse(XElement root, XElement rec, string action)
        {
            SensorInfo info = new SensorInfo();
            info.p_ExtranetEquipmentId = ExtranetStore.Int(rec, "id");
            info.p_EquipmentNr = ExtranetStore.Long(rec, "equipment_no");
            info.p_PcbSerialId = ExtranetStore.Str(rec, "pcb_serial_id");
            info.p_ExtranetAssignedCompanyId = ExtranetStore.Int(rec, "assigned_company_id", -1);
            info.p_GARRALIAPoNo = ExtranetStore.Int(rec, "garralia_po_no");
            info.p_PoNo = ExtranetStore.Str(rec, "po_no");
            info.p_Demo = ExtranetStore.Bool(rec, "demo");
            info.p_EquipmentComment = ExtranetStore.Str(rec, "comment");
            XElement verification = ExtranetStore.Table(root, "sensor_verifications").Elements()
                .LastOrDefault(v => ExtranetStore.Int(v, "sensor_id") == info.p_ExtranetEquipmentId);
            info.p_Verified = verification != null && ExtranetStore.Bool(verification, "status");
            info.p_VerifiedOnDate = verification != null ? ExtranetStore.Date(verification, "timestamp") : DateTime.MinValue;
            XElement pcb = ExtranetStore.Table(root, "pcbs").Elements().FirstOrDefault(p => ExtranetStore.Str(p, "serial_id") == info.p_PcbSerialId);
            if (pcb != null)
            {
                info.p_PcbId = ExtranetStore.Int(pcb, "id");
                info.p_PcbNr = ExtranetStore.Int(pcb, "pcb_no");
                info.p_PcbIssue = ExtranetStore.Int(pcb, "issue");
                info.p_BatchNr = ExtranetStore.Int(pcb, "batch_nr");
                info.p_BatchMonth = ExtranetStore.Int(pcb, "batch_month");
                info.p_BatchYear = ExtranetStore.Int(pcb, "batch_year");
                info.p_PcbComment = ExtranetStore.Str(pcb, "comment");
            }
            XElement company = ExtranetStore.ById(root, "companies", info.p_ExtranetAssignedCompanyId);
            XElement contact = company == null ? null : ExtranetStore.Table(root, "users").Elements()
                .FirstOrDefault(u => ExtranetStore.Int(u, "company_id") == info.p_ExtranetAssignedCompanyId);
            XElement sensor = new XElement(rec);
            sensor.Add(new XElement("assigned_company",
                new XAttribute("id", ExtranetStore.Str(company, "id")),
                new XAttribute("name", ExtranetStore.Str(company, "name")),
                new XAttribute("address_line1", ExtranetStore.Str(company, "address_line1")),
                new XAttribute("address_line2", ExtranetStore.Str(company, "address_line2")),
                new XAttribute("city", ExtranetStore.Str(company, "city")),
                new XAttribute("zipcode", ExtranetStore.Str(company, "zipcode")),
                new XAttribute("admin_email", ExtranetStore.Str(company, "admin_email"))));
            sensor.Add(new XElement("assigned_contact",
                new XAttribute("id", ExtranetStore.Str(contact, "id")),
                new XAttribute("full_name", ExtranetStore.Str(contact, "full_name")),
                new XAttribute("email", ExtranetStore.Str(contact, "email"))));
            sensor.Add(new XElement("assigned_company_country", new XAttribute("name", ExtranetStore.Str(company, "country"))));
            sensor.Add(new XElement("assigned_company_region", new XAttribute("name", ExtranetStore.Str(company, "region"))));
            SDT.SharedClasses.ExtranetResponse r = Ok("Sensor found.", action);
            r.objects.Add(info);
            r.xmlDocs.Add(XmlResponse(sensor));
            return r;
        }

        /// <summary>Stores a verification session of a sensor; newId is its id.</summary>
        public Helpers.Result CreateSensorVerification(VerificationDataSensor v)
        {
            if (v == null) return ErrorResult("Verification is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "sensors", v.p_SensorId) == null) return ErrorResult("Sensor " + v.p_SensorId + " does not exist.", "Create sensor verification: refused.");
                int id = AddRecord(root, "sensor_verifications", "verification",
                    new XAttribute("sensor_id", v.p_SensorId), new XAttribute("pcb_id", v.p_PcbId.HasValue ? v.p_PcbId.Value.ToString() : string.Empty),
                    new XAttribute("operator_id", v.p_OperatorId), new XAttribute("multimeter_id", v.p_MultimeterId),
                    new XAttribute("measuring_device_id", v.p_MeasuringDeviceId), new XAttribute("status", v.p_VerificationStatus),
                    new XAttribute("timestamp", ExtranetStore.DateText(DateTime.Now)));
                return OkResult("Sensor verification created.", id, "Verification " + id + " created for sensor " + v.p_SensorId + ".");
            });
        }

        /// <summary>Stores the measured values of a verification session.</summary>
        public Helpers.Result CreateSensorVerificationValue(VerificationDataSensor v)
        {
            if (v == null) return ErrorResult("Verification is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "sensor_verifications", v.p_SessionId) == null) return ErrorResult("Verification " + v.p_SessionId + " does not exist.", "Create verification values: refused.");
                int id = AddRecord(root, "sensor_verification_values", "values",
                    new XAttribute("verification_id", v.p_SessionId), new XAttribute("heterodyned_res_frequency", v.p_HeterodynedResFrequency),
                    new XAttribute("background_noise", v.p_BackgroundNoise), new XAttribute("background_noise_max", v.p_BackgroundNoiseMax),
                    new XAttribute("meas_signal", v.p_MeasSignalInput), new XAttribute("meas_signal_min", v.p_MeasSignalMinValue),
                    new XAttribute("meas_signal_max", v.p_MeasSignalMaxValue));
                return OkResult("Verification values created.", id, "Values " + id + " stored for verification " + v.p_SessionId + ".");
            });
        }

        /// <summary>Stores a document of a sensor verification (a copy of the file).</summary>
        public Helpers.Result CreateSensorDocument(string path, DocumentType documentType, int verificationId)
        {
            return CreateDocument(path, documentType, verificationId, false);
        }

        /// <summary>The multimeters registered on the Extranet.</summary>
        public SDT.SharedClasses.ExtranetResponse GetMultimeters()
        {
            return GetMeasuringDevices(MeasuringDeviceType.Multimeter);
        }

        /// <summary>The measuring devices of a type registered on the Extranet.</summary>
        public SDT.SharedClasses.ExtranetResponse GetMeasuringDevices(MeasuringDeviceType type)
        {
            return ExtranetStore.Use(false, root =>
            {
                SDT.SharedClasses.ExtranetResponse r = Ok("Measuring devices.", "Get measuring devices of type " + type + ".");
                foreach (XElement e in ExtranetStore.Table(root, "measuring_devices").Elements().Where(e => IsOfType(e, type)))
                    r.objects.Add(MeasuringDeviceOf(e));
                return r;
            });
        }

        /// <summary>The multimeter of that equipment number.</summary>
        public SDT.SharedClasses.ExtranetResponse LookupMultimeterByEqNo(int equipmentNr)
        {
            return LookupMeasuringDevice(MeasuringDeviceType.Multimeter, equipmentNr);
        }

        /// <summary>
        /// The probe of that equipment number: responses[0] holds /response/output/data/probe (id)
        /// and its last_calibration (start_date, end_date).
        /// </summary>
        public Helpers.Result LookupProbe(int equipmentNr)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement e = ExtranetStore.Table(root, "measuring_devices").Elements()
                    .FirstOrDefault(d => ExtranetStore.Str(d, "type") == MeasuringDeviceType.MDT_TS_PROBE.ToString() && ExtranetStore.Long(d, "equipment_no") == equipmentNr);
                if (e == null) return ErrorResult("Probe not found.", "Lookup probe " + equipmentNr + ": not found.");
                Helpers.Result r = OkResult("Probe found.", ExtranetStore.Int(e, "id"), "Lookup probe " + equipmentNr + ": found.");
                r.responses.Add(XmlResponse(new XElement("probe", new XAttribute("id", ExtranetStore.Str(e, "id")), new XAttribute("equipment_no", equipmentNr),
                    new XElement("last_calibration", new XAttribute("start_date", ExtranetStore.Str(e, "calibrated_on")), new XAttribute("end_date", ExtranetStore.Str(e, "calibrated_till"))))));
                return r;
            });
        }

        private SDT.SharedClasses.ExtranetResponse LookupMeasuringDevice(MeasuringDeviceType type, long equipmentNr)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement e = ExtranetStore.Table(root, "measuring_devices").Elements()
                    .FirstOrDefault(d => IsOfType(d, type) && ExtranetStore.Long(d, "equipment_no") == equipmentNr);
                if (e == null) return Error(type + " not found.", "Lookup " + type + " " + equipmentNr + ": not found.");
                SDT.SharedClasses.ExtranetResponse r = Ok(type + " found.", "Lookup " + type + " " + equipmentNr + ": found.");
                r.objects.Add(MeasuringDeviceOf(e));
                return r;
            });
        }

        /// <summary>True when the record's type names that type (under any of its names: Multimeter = FLUKE117_MULTIMETER).</summary>
        private static bool IsOfType(XElement e, MeasuringDeviceType type)
        {
            MeasuringDeviceType t;
            return Enum.TryParse(ExtranetStore.Str(e, "type"), out t) && t == type;
        }

        private static MeasuringDevice MeasuringDeviceOf(XElement e)
        {
            MeasuringDeviceType type;
            Enum.TryParse(ExtranetStore.Str(e, "type"), out type);
            return new MeasuringDevice(type)
            {
                Id = ExtranetStore.Int(e, "id"),
                DeviceNo = ExtranetStore.Long(e, "equipment_no"),
                CalibratedOn = ExtranetStore.Date(e, "calibrated_on"),
                CalibratedTill = ExtranetStore.Date(e, "calibrated_till"),
            };
        }

        /// <summary>Stores the before/after values of one level of a transmitter calibration session.</summary>
        public Helpers.Result CreateTransmitterCalibrationVerification(VerificationDataTransmitter v)
        {
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", v.SessionId) == null) return ErrorResult("Calibration session " + v.SessionId + " does not exist.", "Create verification: refused.");
                int id = AddRecord(root, "calibration_verifications", "verification",
                    new XAttribute("calibration_id", v.SessionId), new XAttribute("level_no", v.LevelNumber), new XAttribute("level_value", v.LevelValue),
                    new XAttribute("before", v.BeforeIntervention), new XAttribute("after", v.AfterIntervention));
                return OkResult("Verification created.", id, "Level " + v.LevelNumber + " stored for session " + v.SessionId + ".");
            });
        }

        public Helpers.Result CreateTransmitterCalibrationFunctionaltest(FunctionalTest test)
        {
            return CreateTest("functional_tests", test);
        }

        public Helpers.Result CreateTransmitterCalibrationSensortest(FunctionalTest test)
        {
            return CreateTest("sensor_tests", test);
        }

        private Helpers.Result CreateTest(string table, FunctionalTest test)
        {
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", test.SessionId) == null) return ErrorResult("Calibration session " + test.SessionId + " does not exist.", "Create test: refused.");
                int id = AddRecord(root, table, "test", new XAttribute("calibration_id", test.SessionId),
                    test.TestResults.Select(kv => new XElement("result", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value.ToString()))));
                return OkResult("Test created.", id, table + " " + id + " stored for session " + test.SessionId + ".");
            });
        }
    }
}
