namespace IxtaTro.Properties {
    
    // Esta clase le permite controlar eventos específicos en la clase de configuración.
    internal sealed partial class Settings {
        
        public Settings() {
            this.SettingsSaving += this.SettingsSavingEventHandler;
        }
        
        private void SettingsSavingEventHandler(object sender, System.ComponentModel.CancelEventArgs e) {
            // Mono escribe vacía una cadena que se leyó y no se modificó (formatofecha, por ejemplo);
            // al volver a asignar cada valor antes de guardar, todos se escriben con su valor actual.
            foreach (System.Configuration.SettingsPropertyValue valor in this.PropertyValues) {
                valor.PropertyValue = valor.PropertyValue;
            }
        }
    }
}
