namespace syteVex.DRATENORWebServicedbSwin {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class NutzerBerechtigung {
        
        private bool valteDorField;
        
        private bool dbBackupField;
        
        private int dbBackup_Anzahl_ZugriffeField;
        
        private int dbBackup_Anzahl_Zugriffe_BelegtField;
        
        private bool dbTestField;
        
        private bool dbServiceField;
        
        private bool dbPlaner_MandantenVersionField;
        
        private bool dbPlus_MandantenVersionField;
        
        private bool is_AdminField;
        
        private kbEberDateien kbEberDateiField;
        
        private int max_Anzahl_DatenbeständeField;
        
        private bool drateNor_FEERField;
        
        private bool drateNor_FEER_AdminField;
        
        public bool valteDor {
            get {
                return this.valteDorField;
            }
            set {
                this.valteDorField = value;
            }
        }
        
        public bool dbBackup {
            get {
                return this.dbBackupField;
            }
            set {
                this.dbBackupField = value;
            }
        }
        
        public int dbBackup_Anzahl_Zugriffe {
            get {
                return this.dbBackup_Anzahl_ZugriffeField;
            }
            set {
                this.dbBackup_Anzahl_ZugriffeField = value;
            }
        }
        
        public int dbBackup_Anzahl_Zugriffe_Belegt {
            get {
                return this.dbBackup_Anzahl_Zugriffe_BelegtField;
            }
            set {
                this.dbBackup_Anzahl_Zugriffe_BelegtField = value;
            }
        }
        
        public bool dbTest {
            get {
                return this.dbTestField;
            }
            set {
                this.dbTestField = value;
            }
        }
        
        public bool dbService {
            get {
                return this.dbServiceField;
            }
            set {
                this.dbServiceField = value;
            }
        }
        
        public bool dbPlaner_MandantenVersion {
            get {
                return this.dbPlaner_MandantenVersionField;
            }
            set {
                this.dbPlaner_MandantenVersionField = value;
            }
        }
        
        public bool dbPlus_MandantenVersion {
            get {
                return this.dbPlus_MandantenVersionField;
            }
            set {
                this.dbPlus_MandantenVersionField = value;
            }
        }
        
        public bool is_Admin {
            get {
                return this.is_AdminField;
            }
            set {
                this.is_AdminField = value;
            }
        }
        
        public kbEberDateien kbEberDatei {
            get {
                return this.kbEberDateiField;
            }
            set {
                this.kbEberDateiField = value;
            }
        }
        
        public int Max_Anzahl_Datenbestände {
            get {
                return this.max_Anzahl_DatenbeständeField;
            }
            set {
                this.max_Anzahl_DatenbeständeField = value;
            }
        }
        
        public bool DRATENOR_FEER {
            get {
                return this.drateNor_FEERField;
            }
            set {
                this.drateNor_FEERField = value;
            }
        }
        
        public bool DRATENOR_FEER_Admin {
            get {
                return this.drateNor_FEER_AdminField;
            }
            set {
                this.drateNor_FEER_AdminField = value;
            }
        }
    }
}
