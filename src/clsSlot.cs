namespace DMX512control
{
    /// <summary>
    /// One DMX slot taken by a device.
    /// </summary>
    public class clsSlot
    {
        public int Id { get; set; }

        public string LabelEntity
        {
            get { return Id.ToString(); }
        }
    }
}
