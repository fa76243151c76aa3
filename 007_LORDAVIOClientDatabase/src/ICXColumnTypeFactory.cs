namespace LORDAVIO.Client.Database
{
    /// <summary>
    /// All column type should defined in this method
    /// </summary>
    public interface ICXColumnTypeFactory
    {
        /// <summary>
        /// get String type
        /// </summary>
        /// <returns></returns>
        CXColumnType String();

        /// <summary>
        /// get String type (with max length)
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        CXColumnType String(int length);

        /// <summary>
        /// String type with no fixed length limit.
        /// </summary>
        CXColumnType StringMax();
    

        /// <summary>
        /// get a 32 bits height number
        /// </summary>
        /// <returns></returns>
        CXColumnType Int32();

        /// <summary>
        /// get a 64 bits height number (long)
        /// </summary>
        /// <returns></returns>
        CXColumnType Int64();

        /// <summary>
        /// Get Double Type
        /// </summary>
        /// <returns></returns>
        CXColumnType Double();
        /// <summary>
        /// get Date time type
        /// </summary>
        /// <returns></returns>
        CXColumnType DateTime();
        /// <summary>
        /// get Boolean type
        /// </summary>
        /// <returns></returns>
        CXColumnType Boolean();
        /// <summary>
        /// get a 16 bits height number (short)
        /// </summary>
        /// <returns></returns>
        CXColumnType Int16();
                
        /// <summary>
        /// get decimal type
        /// </summary>
        /// <returns></returns>
        CXColumnType Decimal();
       
    }


}
