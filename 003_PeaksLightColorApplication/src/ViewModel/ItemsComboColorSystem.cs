// ItemsComboColorSystem names the list type of the colour-space combo (ComboColorSystemData.ItemsData).
global using ItemsComboColorSystem = System.Collections.ObjectModel.ObservableCollection<Peaks_LightColorApplication.Model.ComboValue<string>>;
