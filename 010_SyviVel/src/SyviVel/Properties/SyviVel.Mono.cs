using System.Configuration;

namespace SyviVel.Properties
{
    internal sealed partial class SyviVel
    {
        /// <summary>
        /// The .NET Framework takes the defaults of user settings from the program's .config
        /// (userSettings section); Mono's settings provider does not. This applies them to the
        /// settings still at their default (so runs can point the device address and the
        /// certificate server at the stand-ins from SyviVel.exe.config).
        /// </summary>
        protected override void OnSettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            base.OnSettingsLoaded(sender, e);
            ClientSettingsSection section = ConfigurationManager.GetSection("userSettings/" + typeof(SyviVel).FullName) as ClientSettingsSection;
            if (section == null) return;
            foreach (SettingElement element in section.Settings)
            {
                SettingsPropertyValue value = PropertyValues[element.Name];
                // Still the code's default (Mono loads that itself): nothing saved has replaced it.
                if (value != null && element.Value.ValueXml != null && Equals(value.SerializedValue, value.Property.DefaultValue))
                {
                    value.SerializedValue = element.Value.ValueXml.InnerText;
                    value.Deserialized = false;
                }
            }
        }
    }
}
