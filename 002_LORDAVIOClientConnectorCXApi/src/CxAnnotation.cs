using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace LORDAVIO.Client.Connector.CXApi
{
    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "CxAnnotation", Namespace = "http://schemas.datacontract.org/2004/07/LORDAVIO.Core.Drawing.Objects")]
    public class CxAnnotation : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private String ColorField;

        [OptionalField]
        private SizeF ContainerSizeField;

        [OptionalField]
        private Int64 DocumentIdField;

        [OptionalField]
        private Int32 PageNumberField;

        [OptionalField]
        private List<PointF> PointsField;

        [OptionalField]
        private Int32 RevisionIdField;

        [OptionalField]
        private Int32 StrokeWidthField;

        [OptionalField]
        private String TextContentField;

        [OptionalField]
        private Int64 TimestampField;

        [OptionalField]
        private AnnotationType TypeField;

        public virtual Int32 Id { get; set; }
        public virtual Single ContainerHeight { get; set; }
        public virtual Single ContainerWidth { get; set; }
        public virtual AnnotationCreatedType CreatedType { get; set; }
        public virtual Int32 PrjUserId { get; set; }
        public virtual Int32 TagId { get; set; }
        public CxDocument Document { get; set; }

        public virtual String PointsString
        {
            get
            {
                if (Points != null && Points.Count > 0)
                {
                    return String.Join(";", Points.Select(p => String.Format(CultureInfo.InvariantCulture, "{0},{1}", p.x, p.y)));
                }
                return String.Empty;
            }
            set
            {
                if (!String.IsNullOrEmpty(value))
                {
                    if (Points == null)
                    {
                        Points = new List<PointF>();
                    }
                    else
                    {
                        Points.Clear();
                    }

                    String[] pArray = value.Split(';');
                    Utilities.ForEach(pArray, p =>
                        {
                            String[] pts = p.Split(',');
                            Points.Add(new PointF() { x = Single.Parse(pts[0], CultureInfo.InvariantCulture), y = Single.Parse(pts[1], CultureInfo.InvariantCulture) });
                        });
                }
            }
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public String Color
        {
            get { return ColorField; }
            set
            {
                if ((object)ColorField != (object)value)
                {
                    ColorField = value;
                    RaisePropertyChanged("Color");
                }
            }
        }

        [DataMember]
        public SizeF ContainerSize
        {
            get { return ContainerSizeField; }
            set
            {
                if (!Equals(ContainerSizeField, value))
                {
                    ContainerSizeField = value;
                    RaisePropertyChanged("ContainerSize");
                }
            }
        }

        [DataMember]
        public Int64 DocumentId
        {
            get { return DocumentIdField; }
            set
            {
                if (!DocumentIdField.Equals(value))
                {
                    DocumentIdField = value;
                    RaisePropertyChanged("DocumentId");
                }
            }
        }

        [DataMember]
        public Int32 PageNumber
        {
            get { return PageNumberField; }
            set
            {
                if (!PageNumberField.Equals(value))
                {
                    PageNumberField = value;
                    RaisePropertyChanged("PageNumber");
                }
            }
        }

        [DataMember]
        public List<PointF> Points
        {
            get { return PointsField; }
            set
            {
                if ((object)PointsField != (object)value)
                {
                    PointsField = value;
                    RaisePropertyChanged("Points");
                }
            }
        }

        [DataMember]
        public Int32 RevisionId
        {
            get { return RevisionIdField; }
            set
            {
                if (!RevisionIdField.Equals(value))
                {
                    RevisionIdField = value;
                    RaisePropertyChanged("RevisionId");
                }
            }
        }

        [DataMember]
        public Int32 StrokeWidth
        {
            get { return StrokeWidthField; }
            set
            {
                if (!StrokeWidthField.Equals(value))
                {
                    StrokeWidthField = value;
                    RaisePropertyChanged("StrokeWidth");
                }
            }
        }

        [DataMember]
        public String TextContent
        {
            get { return TextContentField; }
            set
            {
                if ((object)TextContentField != (object)value)
                {
                    TextContentField = value;
                    RaisePropertyChanged("TextContent");
                }
            }
        }

        [DataMember]
        public Int64 Timestamp
        {
            get { return TimestampField; }
            set
            {
                if (!TimestampField.Equals(value))
                {
                    TimestampField = value;
                    RaisePropertyChanged("Timestamp");
                }
            }
        }

        [DataMember]
        public AnnotationType Type
        {
            get { return TypeField; }
            set
            {
                if (!TypeField.Equals(value))
                {
                    TypeField = value;
                    RaisePropertyChanged("Type");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(String propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
