/*
 * Describes a table of options in code: the constructor sets its name, takes column types from the
 * column type factory of CXDatabaseApplication.Current and registers eleven columns. These are an
 * Int32 primary key followed by ten columns passing is_NN: false, each kept as a ColumnDefinition
 * in a privately set property.
 */
using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
    public class TblDs_UserfieldOption : TableBase
    {
        // Set column definitions
        public ColumnDefinition  ColId                      { get; private set; }
        public ColumnDefinition  ColCode                    { get; private set; }
        public ColumnDefinition  ColSelectableUserFieldId   { get; private set; }
        public ColumnDefinition  ColDescription             { get; private set; }
        /// <summary>
        /// ParentId and Level are plain Int32 columns; nothing in this class checks that a ParentId
        /// names an existing Id or that Level agrees with it.
        /// </summary>
        public ColumnDefinition  ColParentId                { get; private set; }
        public ColumnDefinition  ColLevel                   { get; private set; }
        public ColumnDefinition  ColPath                    { get; private set; }
        public ColumnDefinition  ColFullDescription         { get; private set; }
        public ColumnDefinition  ColIsDisabled              { get; private set; }
        public ColumnDefinition  ColMappingPrjEntityCode    { get; private set; }
        /// <summary>
        /// Color is stored as a String, and this class does not fix the format of its text.
        /// </summary>
        public ColumnDefinition  ColColor                   { get; private set; }
        // Constructor
        public TblDs_UserfieldOption()
        {
            Name                    = "TblDs_UserfieldOption";
            // Reading Current here means the application's current database instance must exist
            // before this table is built.
            var factory             = CXDatabaseApplication.Current.ColumnTypeFactory;

            // Column settings
            ColId                   = AddColumn("Id"                        , factory.Int32()   , is_PK: true);
            ColCode                 = AddColumn("Code"                      , factory.String()  , is_NN: false);
            ColSelectableUserFieldId= AddColumn("SelectableUserFieldId"     , factory.Int32()   , is_NN: false);
            ColDescription          = AddColumn("Description"               , factory.String()  , is_NN: false);
            ColParentId             = AddColumn("ParentId"                  , factory.Int32()   , is_NN: false);
            ColLevel                = AddColumn("Level"                     , factory.Int32()   , is_NN: false);
            ColPath                 = AddColumn("Path"                      , factory.String()  , is_NN: false);
            ColFullDescription      = AddColumn("FullDescription"           , factory.String()  , is_NN: false);
            ColIsDisabled           = AddColumn("IsDisabled"                , factory.Boolean() , is_NN: false);
            ColMappingPrjEntityCode = AddColumn("MappingPrjEntityCode"      , factory.String()  , is_NN: false);
            ColColor				= AddColumn("Color"                     , factory.String()  , is_NN: false);
        }
    }
}
