namespace syteVex.DRATENORWebServicedbSwin {
    
    
    /// <summary>
    /// XML type of the service's licence answer that describes the AI-boar (KB-Eber) file permission;
    /// no caller reads a member of it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://tempuri.org/")]
    public class kbEberDateien {
    }
}
