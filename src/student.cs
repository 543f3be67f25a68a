/*
 * Maps each row of the dbo.student table through LINQ to SQL: three name columns, six nullable
 * integer columns d1 to d6, a database-generated identity key and a nullable decimal average.
 * Every setter compares the new value with its backing field and, only when they differ, raises
 * PropertyChanging before storing it and PropertyChanged after. This lets a DataContext capture
 * the old state and track the row for SubmitChanges. The two protected virtual raisers are the
 * only place the events fire, so overriding them changes notification for every column at once.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Windows.Forms;

namespace zenmevik
{
    [Table(Name = "dbo.student")]
    public class student : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// event, so no allocation happens per set, but handlers are not told which column is about
        /// to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private string _name;

        private string _lname;

        private string _father;

        private System.Nullable<int> _d1;

        private System.Nullable<int> _d2;

        private System.Nullable<int> _d3;

        private System.Nullable<int> _d4;

        private System.Nullable<int> _d5;

        private System.Nullable<int> _d6;

        private decimal _id;

        private System.Nullable<decimal> _average;

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// LINQ to SQL builds entities through this parameterless constructor when it reads rows; a
        /// fresh object has null in every nullable field and 0 in id.
        /// </summary>
        public student()
        {
        }
        /// <summary>
        /// NChar(50) is fixed width, so SQL Server pads stored names with spaces to 50 characters,
        /// and a value read back will not equal the shorter string that was assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_name", DbType = "NChar(50)")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                // String inequality compares text, so assigning "Ali" over "Ali" raises nothing,
                // while assigning null over "Ali" raises both events.
                if ((this._name != value))
                {
                    // PropertyChanging has to fire before the field is overwritten so a tracker
                    // listening to it can still see the old value.
                    this.SendPropertyChanging();
                    this._name = value;
                    this.SendPropertyChanged("name");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_lname", DbType = "NChar(50)")]
        public string lname
        {
            get
            {
                return this._lname;
            }
            set
            {
                if ((this._lname != value))
                {
                    this.SendPropertyChanging();
                    this._lname = value;
                    this.SendPropertyChanged("lname");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_father", DbType = "NChar(50)")]
        public string father
        {
            get
            {
                return this._father;
            }
            set
            {
                if ((this._father != value))
                {
                    this.SendPropertyChanging();
                    this._father = value;
                    this.SendPropertyChanged("father");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d1", DbType = "Int")]
        public System.Nullable<int> d1
        {
            get
            {
                return this._d1;
            }
            set
            {
                // The lifted comparison treats null and 5 as different but null and null as equal,
                // so clearing d1 from 5 to null raises both events and setting null again raises
                // none.
                if ((this._d1 != value))
                {
                    this.SendPropertyChanging();
                    this._d1 = value;
                    this.SendPropertyChanged("d1");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d2", DbType = "Int")]
        public System.Nullable<int> d2
        {
            get
            {
                return this._d2;
            }
            set
            {
                if ((this._d2 != value))
                {
                    this.SendPropertyChanging();
                    this._d2 = value;
                    this.SendPropertyChanged("d2");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d3", DbType = "Int")]
        public System.Nullable<int> d3
        {
            get
            {
                return this._d3;
            }
            set
            {
                if ((this._d3 != value))
                {
                    this.SendPropertyChanging();
                    this._d3 = value;
                    this.SendPropertyChanged("d3");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d4", DbType = "Int")]
        public System.Nullable<int> d4
        {
            get
            {
                return this._d4;
            }
            set
            {
                if ((this._d4 != value))
                {
                    this.SendPropertyChanging();
                    this._d4 = value;
                    this.SendPropertyChanged("d4");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d5", DbType = "Int")]
        public System.Nullable<int> d5
        {
            get
            {
                return this._d5;
            }
            set
            {
                if ((this._d5 != value))
                {
                    this.SendPropertyChanging();
                    this._d5 = value;
                    this.SendPropertyChanged("d5");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_d6", DbType = "Int")]
        public System.Nullable<int> d6
        {
            get
            {
                return this._d6;
            }
            set
            {
                if ((this._d6 != value))
                {
                    this.SendPropertyChanging();
                    this._d6 = value;
                    this.SendPropertyChanged("d6");
                }
            }
        }

        /// <summary>
        /// The database assigns this identity value on insert, and AutoSync.OnInsert makes LINQ to
        /// SQL copy it back into _id after SubmitChanges; until then a new student keeps 0 here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_id", AutoSync = AutoSync.OnInsert, DbType = "Decimal(18,0) NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public decimal id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("id");
                }
            }
        }

        /// <summary>
        /// Decimal(18,0) keeps no digits after the point, so a value such as 15.75 comes back
        /// without its fraction once it is saved and reloaded.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_average", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> average
        {
            get
            {
                return this._average;
            }
            set
            {
                if ((this._average != value))
                {
                    this.SendPropertyChanging();
                    this._average = value;
                    this.SendPropertyChanged("average");
                }
            }
        }

        /// <summary>
        /// Checks for subscribers first, so setters work on an object nobody observes.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// A new args object carries the column name, so bound controls or listeners can refresh
        /// just the column that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
