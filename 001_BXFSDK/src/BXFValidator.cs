/*
 * Validates BXF XML text against XML schemas loaded from configuration. The constructor prepares
 * one XmlReaderSettings with schema validation and Handler wired in. LoadCfg must run next to add
 * the BXF schema, and the PMCP schema if given, before Validate can succeed. Validate reads the
 * whole message through a validating reader. Handler logs each warning or error and turns errors
 * into exceptions, which Validate catches, logs and reports as false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace BXFSDK
{
    public class BXFValidator:BasicLib, IBoxableCube
    {
        /// <summary>
        /// Every Validate call reads through these settings, and does so while holding padlock.
        /// </summary>
        private XmlReaderSettings _settings;
        /// <summary>
        /// Set only once the BXF schema, and the PMCP schema if one is configured, has been added
        /// without error. Until then Validate returns false without reading.
        /// </summary>
        private bool _isinit;
        private readonly object padlock = new object();

        public BXFValidator()
        {
            _settings = new XmlReaderSettings();
            // CloseInput makes disposing the reader also close the StringReader it wraps.
            _settings.CloseInput = true;
            _settings.ValidationEventHandler += new ValidationEventHandler(Handler);
            _settings.ValidationType = ValidationType.Schema;
        }

        public void LoadCfg(XmlDocument xmlCfg, string cubeId)
        {
            // Both locations start empty. If nothing is read into them, the length checks below
            // add no schema and the validator stays uninitialised.
            string bxfSchemaLocation = string.Empty;
            string pmcpSchemaLocation = string.Empty;
            string xpath = string.Empty;
            try
            {
                xpath = string.Format("Cubes/{0}", cubeId);
                XmlNode _cube = xmlCfg.SelectSingleNode(xpath);
                read_cfg_string(_cube, ref bxfSchemaLocation, "bxf");
                read_cfg_string(_cube, ref pmcpSchemaLocation, "pmcp");
            }
            catch (Exception ex)
            {
                throw new SDKException(string.Format("{0} {1}: {2}", CBXF.ERRORS.Configurator, xpath, ex.Message), ex);
            }

            if (bxfSchemaLocation.Length > 0)
            {
                try
                {
                    // A null namespace lets the schema set take the target namespace from the
                    // schema itself. The PMCP schema is only ever added after a BXF schema.
                    _settings.Schemas.Add(null, bxfSchemaLocation);
                    if (pmcpSchemaLocation.Length > 0)
                    {
                        _settings.Schemas.Add(null, pmcpSchemaLocation);
                    }
                    _isinit = true;
                }
                catch (Exception ex)
                {
                    throw new SDKException(string.Format("{0} {1}", CBXF.ERRORS.Configurator, bxfSchemaLocation), ex);
                }
            }
        }

        /// <summary>
        /// handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Handler(Object sender, ValidationEventArgs e)
        {
            // Warnings are only logged. Errors are logged here and then thrown, which aborts the
            // reader and lands in Validate's catch.
            if (e.Severity == XmlSeverityType.Error || e.Severity == XmlSeverityType.Warning)
            {
                ErrorLogger.Instance.Warn(string.Format("{3}: line: {0}, pos: {1} \n{2}", e.Exception.LineNumber, e.Exception.LinePosition, e.Exception.Message, CBXF.ERRORS.BxfXSDValidationWarn));
            }
            if (e.Severity == XmlSeverityType.Error)
            {
                throw new SDKException(string.Format("{0}: {1}", CBXF.ERRORS.BxfXSDValidationErr, e.Message));
            }
        }

        public bool Validate(string xmlMessage)
        {
            bool retVal = false;
            lock (padlock)
            {
                try
                {
                    // Returns false without logging when LoadCfg has not loaded a schema.
                    if (!_isinit) return false;
                    // The empty loop drives the validating reader over the whole document so that
                    // every validation event fires. A malformed document, an error thrown by
                    // Handler, or a null message ends in the catch and gives false.
                    using (var reader = XmlReader.Create(new StringReader(xmlMessage), _settings))
                    {
                        while (reader.Read()) ;
                    }
                    retVal = true;
                }
                catch (Exception ex)
                {
                    ErrorLogger.Instance.Error(string.Format("{0}: {1}", CBXF.ERRORS.BxfXSDValidationErr, ex.Message));
                    retVal = false;
                }
            }
            return retVal;
        }
        public void Run()
        {
        }
        public void Terminate()
        {
        }

    }
}
