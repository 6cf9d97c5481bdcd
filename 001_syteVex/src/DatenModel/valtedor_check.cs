/*
 * Plain model with a string ts and five int properties a to e, all defaulting to zero.
 */
namespace syteVex.DatenModel
{
    public class valtedor_check
    {
        public valtedor_check() { }
        public string ts { get; set; }
        public int a { get; set; }
        public int b { get; set; }
        public int c { get; set; }
        public int d { get; set; }
        public int e { get; set; }
    }

    
}
