namespace IntegrationUtility.ESSAPI
{
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "ReportExportSettings", Namespace = "https://integration.questback.com/2011/03")]
    [System.SerializableAttribute()]
    public class ReportExportSettings : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private IntegrationUtility.ESSAPI.ExportType ExportTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private IntegrationUtility.ESSAPI.ExportRawDataValue RawDataValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CsvFieldSeparatorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludeEmailOrPhoneField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SplitMultiSelectAnswerField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DisplayOtherFreeTextField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public IntegrationUtility.ESSAPI.ExportType ExportType
        {
            get
            {
                return this.ExportTypeField;
            }
            set
            {
                if ((this.ExportTypeField.Equals(value) != true))
                {
                    this.ExportTypeField = value;
                    this.RaisePropertyChanged("ExportType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 1)]
        public IntegrationUtility.ESSAPI.ExportRawDataValue RawDataValue
        {
            get
            {
                return this.RawDataValueField;
            }
            set
            {
                if ((this.RawDataValueField.Equals(value) != true))
                {
                    this.RawDataValueField = value;
                    this.RaisePropertyChanged("RawDataValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 2)]
        public string CsvFieldSeparator
        {
            get
            {
                return this.CsvFieldSeparatorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CsvFieldSeparatorField, value) != true))
                {
                    this.CsvFieldSeparatorField = value;
                    this.RaisePropertyChanged("CsvFieldSeparator");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 3)]
        public bool IncludeEmailOrPhone
        {
            get
            {
                return this.IncludeEmailOrPhoneField;
            }
            set
            {
                if ((this.IncludeEmailOrPhoneField.Equals(value) != true))
                {
                    this.IncludeEmailOrPhoneField = value;
                    this.RaisePropertyChanged("IncludeEmailOrPhone");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 4)]
        public bool SplitMultiSelectAnswer
        {
            get
            {
                return this.SplitMultiSelectAnswerField;
            }
            set
            {
                if ((this.SplitMultiSelectAnswerField.Equals(value) != true))
                {
                    this.SplitMultiSelectAnswerField = value;
                    this.RaisePropertyChanged("SplitMultiSelectAnswer");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 5)]
        public bool DisplayOtherFreeText
        {
            get
            {
                return this.DisplayOtherFreeTextField;
            }
            set
            {
                if ((this.DisplayOtherFreeTextField.Equals(value) != true))
                {
                    this.DisplayOtherFreeTextField = value;
                    this.RaisePropertyChanged("DisplayOtherFreeText");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
