/*
 * Describes a project table in code: the constructor sets the table name, takes column types from
 * the column type factory of CXDatabaseApplication.Current and registers twenty-one columns
 * through AddColumn. Each ColumnDefinition is kept in a privately set property. Id is the Int32
 * primary key, and every other column passes is_NN: false. The columns cover names and notes as
 * strings, creator and closer references as Int32 with DateTime dates, closed and lite flags,
 * contact strings, and numbers for type, status, timestamp and week days.
 */
using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblPrj_Project : TableBase
    {
        // Set column definitions
        public ColumnDefinition ColId                   { get; private set; }
        public ColumnDefinition ColName                 { get; private set; }
        public ColumnDefinition ColTitle                { get; private set; }
        public ColumnDefinition ColAlternateName        { get; private set; }
        /// <summary>
        /// ValueInMillion is the only Double column here, so a value such as 2.5 keeps its
        /// fraction.
        /// </summary>
        public ColumnDefinition ColValueInMillion       { get; private set; }
        public ColumnDefinition ColNote                 { get; private set; }
        public ColumnDefinition ColCreatedByPrjUserId   { get; private set; }
        public ColumnDefinition ColCreatedDate          { get; private set; }
        /// <summary>
        /// ClosedByPrjUserId, ClosedDate and IsClosed are separate columns, and this class does not
        /// keep them consistent with one another.
        /// </summary>
        public ColumnDefinition ColClosedByPrjUserId    { get; private set; }
        public ColumnDefinition ColClosedDate           { get; private set; }
        public ColumnDefinition ColIsClosed             { get; private set; }
        public ColumnDefinition ColIsLite               { get; private set; }
        public ColumnDefinition ColType                 { get; private set; }
        public ColumnDefinition ColPhone                { get; private set; }
        public ColumnDefinition ColFax                  { get; private set; }
        /// <summary>
        /// The property ColEmial defines the column named "Email": code refers to the property,
        /// while the stored column name is the string passed to AddColumn.
        /// </summary>
        public ColumnDefinition ColEmial                { get; private set; }
        public ColumnDefinition ColPostCode             { get; private set; }
		public ColumnDefinition ColStatus               { get; private set; }
		/// <summary>
		/// Timestamp is Int64, while every other numeric column except ValueInMillion is Int32.
		/// </summary>
		public ColumnDefinition ColTimestamp            { get; private set; }
		/// <summary>
		/// WeekStartDay and WeekEndDay are separate Int32 columns, and this class does not set how
		/// a number maps to a day.
		/// </summary>
		public ColumnDefinition ColWeekStartDay         { get; private set; }
		public ColumnDefinition ColWeekEndDay           { get; private set; }
		// Constructor
		public TblPrj_Project()
        {
            Name = "TblPrj_Project";
            // Current must already be set before construction, because the factory is read from it
            // before any column is added.
            var factory = CXDatabaseApplication.Current.ColumnTypeFactory;
            // Column settings
            ColId                 = AddColumn("Id"                  ,factory.Int32()      ,is_PK : true );
            ColName               = AddColumn("Name"                ,factory.String()     ,is_NN:false  );
            ColTitle              = AddColumn("Title"               ,factory.String()     ,is_NN:false  );
            ColAlternateName      = AddColumn("AlternateName"       ,factory.String()     ,is_NN:false  );
            ColValueInMillion     = AddColumn("ValueInMillion"      ,factory.Double()     ,is_NN:false  );
            ColNote               = AddColumn("Note"                ,factory.String()     ,is_NN:false  );
            ColCreatedByPrjUserId = AddColumn("CreatedByPrjUserId"  ,factory.Int32()      ,is_NN:false  );
            ColCreatedDate        = AddColumn("CreatedDate"         ,factory.DateTime()   ,is_NN:false  );
            ColClosedByPrjUserId  = AddColumn("ClosedByPrjUserId"   ,factory.Int32()      ,is_NN:false  );
            ColClosedDate         = AddColumn("ClosedDate"          ,factory.DateTime()   ,is_NN:false  );
            ColIsClosed           = AddColumn("IsClosed"            ,factory.Boolean()    ,is_NN:false  );
            ColIsLite             = AddColumn("IsLite"              ,factory.Boolean()    ,is_NN:false  );
            ColType               = AddColumn("Type"                ,factory.Int32()      ,is_NN:false  );
            ColPhone              = AddColumn("Phone"               ,factory.String()     ,is_NN:false  );
            ColFax                = AddColumn("Fax"                 ,factory.String()     ,is_NN:false  );
            ColEmial              = AddColumn("Email"               ,factory.String()     ,is_NN:false  );
            ColPostCode           = AddColumn("PostCode"            ,factory.String()     ,is_NN:false  );
            ColStatus             = AddColumn("Status"              ,factory.Int32()      ,is_NN:false  );
			ColTimestamp		  = AddColumn("Timestamp"		    ,factory.Int64()      ,is_NN:false  );
			ColWeekStartDay		  = AddColumn("WeekStartDay"	    ,factory.Int32()      ,is_NN:false  );
			ColWeekEndDay		  = AddColumn("WeekEndDay"		    ,factory.Int32()      ,is_NN:false  );

		}



    }
}
