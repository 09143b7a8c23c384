/*
 * Numeric metadata that also carries an integer Id; Clone copies the Id along with the measured
 * data.
 */
using System;
using Toolbox.General.Data;

namespace Toolbox.General.Metadata
{
    [Serializable]
    public class Duration : MeasuredData
    {
        private int _id;

        public Duration()
        {
            
        }

        public Duration(MeasuredData data)
            : base(data)
        {
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }



        public override object Clone()
        {
            // The base copy constructor cannot set this subclass's Id, so it is assigned here.
            return new Duration(this) { Id = Id };
        }
    }
}
