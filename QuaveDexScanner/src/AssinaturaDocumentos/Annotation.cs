namespace AssinaturaDocumentos
{
    /// <summary>
    /// A place to sign: its page (the first is 1), its lower-left corner and size in points, and
    /// the subject that the annotation names.
    /// </summary>
    public class Annotation
    {
        public int page_num;
        public float x;
        public float y;
        public float w;
        public float h;
        public string subj;
    }
}
