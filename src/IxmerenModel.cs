/*
 * Holds the managed models behind the public settings interfaces and the factory that creates the
 * SDK services. ServiceFactory keeps an application id and configuration parameters in fields and
 * passes both to each DeviceService it creates. For those values to reach the service, SetAppId
 * and SetConfigurationParameters must run before CreateDeviceService. The Setting, SettingValues,
 * DependencySetting and Validations classes add public setters behind read-only interface
 * properties, so code in this assembly can fill them in.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

/// <summary>
/// Five free-text contact fields; a field that is never assigned stays null.
/// </summary>
public struct YL_ContactData
{
    public string strName;
    public string strCompany;
    public string strOfficeNumber;
    public string strMobileNumber;
    public string strOthers;
}

/// <summary>
/// Pairs a count with a raw pointer; nothing here allocates or frees the memory that pointer refers
/// to.
/// </summary>
public struct YL_ContactDataList
{
    public ushort uCount;
    public System.IntPtr stContactDatas;
}
namespace GalveVel
{
    /// <summary>
    /// Parameters for initializing sdk service.
    /// </summary>
    public class ServiceFactory : IServiceFactory
    {
        /// <summary>
        /// Stays null until SetAppId is called.
        /// </summary>
        private string clientId;
        private IConfigurationParams initConfigParams;

        /// <summary>
        /// Sets the application identifier.
        /// </summary>
        /// <param name="appId">The application identifier.</param>
        public void SetAppId(string appId)
        {
            // A later call replaces the earlier id; null and empty strings are accepted as given.
            clientId = appId;
        }

        /// <summary>
        /// Sets the configuration parameters.
        /// </summary>
        /// <param name="configParams">The configuration parameters.</param>
        public void SetConfigurationParameters(IConfigurationParams configParams)
        {
            initConfigParams = configParams;
        }

        /// <summary>
        /// Creates the device service.
        /// </summary>
        /// <returns></returns>
        public IDeviceService CreateDeviceService()
        {

            // The fields are read at call time, so a setter called after this only affects
            // services created later.
            return new DeviceService(clientId, initConfigParams);
        }

        /// <summary>
        /// Creates the integration service.
        /// </summary>
        /// <returns></returns>
        public IIntegrationService CreateIntegrationService()
        {
            // Uses neither the stored id nor the configuration parameters.
            return new IntegrationService();
        }
    }

    internal class DependencySetting : IDependencySetting
    {
        public string Guid
        {
            get;
            set;
        }
        public bool EnableFlag
        {
            get;
            set;
        }
    }

    internal class Validations : IValidations
    {
        public int MinLength
        {
            get;
            set;
        }
        public int MaxLength
        {
            get;
            set;
        }
        public string RegexExp
        {
            get;
            set;
        }
    }

    internal class Setting : ISetting
    {
        /// <summary>
        /// Consumers holding ISetting see only a getter; the internal setter limits assignment to
        /// this assembly.
        /// </summary>
        public string Guid { get; internal set; }
        public string SettingName { get; set; }
        public string HelpText { get; set; }
        public ControlType ControlType { get; set; }
        public DataType SettingDataType { get; set; }
        public string GroupName { get; set; }
        public string GroupHelpText { get; set; }
        public bool IsDeviceRestartRequired { get; set; }
        public bool IsDepedentSettingSupported { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public List<ISettingValues> SettingValues { get; set; }
        public string CurrentValue { get; set; }
        public bool IsValidationSupported { get; set; }
        public IValidations ValidationRules { get; set; }
        public bool IsSettingProtected { get; set; }
        public bool IsSettingProtectionEnabled { get; set; }
    }

    internal class SettingValues : ISettingValues
    {
        public int Key
        {
            get;
            set;
        }
        public string Value
        {
            get;
            set;
        }
        public int DependentCount
        {
            get;
            set;
        }
        public List<IDependencySetting> DependencySettings
        {
            get;
            set;
        }
    }
}
