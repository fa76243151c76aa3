/*
 * Describes an annotation table in code: the constructor sets its name, takes column types from
 * the column type factory of CXDatabaseApplication.Current and registers fourteen columns, keeping
 * each ColumnDefinition in a privately set property. Id passes only is_PK: true; the other columns
 * pass neither is_PK nor is_NN and so take AddColumn's defaults for both.
 */
using System;
using LORDAVIO.Client.Database;

namespace LORDAVIO.Client.Core.DB.Table
{
	public class TblReg_CxAnnotation : TableBase
	{
		// Set column definitions
		public ColumnDefinition ColId                    { get; private set; }
		public ColumnDefinition ColRevisionId            { get; private set; }
		public ColumnDefinition ColDocumentId            { get; private set; }
		public ColumnDefinition ColPageNumber            { get; private set; }
		public ColumnDefinition ColContainerHeight       { get; private set; }
		public ColumnDefinition ColContainerWidth        { get; private set; }
		public ColumnDefinition ColPointsString          { get; private set; }
		public ColumnDefinition ColColor                 { get; private set; }
		public ColumnDefinition ColStrokeWidth           { get; private set; }
		public ColumnDefinition ColType                  { get; private set; }
		public ColumnDefinition ColCreatedType           { get; private set; }
		public ColumnDefinition ColTextContent           { get; private set; }
		public ColumnDefinition ColPrjUserId             { get; private set; }
		public ColumnDefinition ColTimestamp            { get; private set; }

		// Constructor
		public TblReg_CxAnnotation()
		{
			Name 							= "TblReg_CxAnnotation";
			var factory 					= CXDatabaseApplication.Current.ColumnTypeFactory;

			// Column settings
			ColId 							= AddColumn("Id"            			, factory.Int32(), is_PK : true);
			// DocumentId is added before RevisionId, the reverse of their property order, and is
			// Int64 while RevisionId is Int32.
			ColDocumentId 					= AddColumn("DocumentId"   				, factory.Int64());
			ColRevisionId 					= AddColumn("RevisionId"    			, factory.Int32());
			ColPageNumber 					= AddColumn("PageNumber"    			, factory.Int32());
			// ContainerHeight and ContainerWidth are Double, so sizes with fractions are kept as
			// given.
			ColContainerHeight 				= AddColumn("ContainerHeight"    		, factory.Double());
			ColContainerWidth 				= AddColumn("ContainerWidth"    		, factory.Double());
			// PointsString is the only column here built with an explicit argument to
			// factory.String; Color and TextContent use the call without one.
			ColPointsString 				= AddColumn("PointsString"    			, factory.String(4000));
			ColColor 						= AddColumn("Color"    					, factory.String());
			ColStrokeWidth 					= AddColumn("StrokeWidth"    			, factory.Int32());
			ColType							= AddColumn("Type"    					, factory.Int32());
			ColCreatedType 					= AddColumn("CreatedType"    			, factory.Int32());
			ColTextContent 					= AddColumn("TextContent"    			, factory.String());
			ColPrjUserId  					= AddColumn("PrjUserId"    				, factory.Int32());
			ColTimestamp 					= AddColumn("Timestamp"    				, factory.Int64());
		}
	}
}
