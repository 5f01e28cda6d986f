namespace OBBETEC
{
    /// <summary>
    /// A column of a table or of a query result
    /// </summary>
    public class Column
    {
        public string Name { get; set; }
    }
}
