/*
 * Generates sales records when the view model is constructed and exposes them through a SalesData
 * property that raises PropertyChanged when the collection is replaced. Every field except the
 * random sales total is derived from the record's index. Region, goal and spend therefore follow a
 * fixed pattern, while the totals vary from run to run.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace RadTimeBarExampleApp

{
    /// <summary>
    /// The parameterless constructor leaves every property at its default: zero, default DateTime,
    /// null region and false.
    /// </summary>
    public class SalesDataItem
    {
        public int id
        {
            get;
            set;
        }
        public DateTime datadate
        {
            get;
            set;
        }
        public int salestotal
        {
            get;
            set;
        }
        public int marketingspend
        {
            get;
            set;
        }
        public string region
        {
            get;
            set;
        }
        public bool hitgoal
        {
            get;
            set;
        }
        public SalesDataItem()
        {

        }
        public SalesDataItem(int ID, DateTime DATADATE, int SALESTOTAL, int MARKETINGSPEND, string REGION, bool HITGOAL)
        {
            this.id = ID;
            this.datadate = DATADATE;
            this.salestotal = SALESTOTAL;
            this.marketingspend = MARKETINGSPEND;
            this.region = REGION;
            this.hitgoal = HITGOAL;
        }
    }
    public  class SalesViewModel: INotifyPropertyChanged
    {
        private ObservableCollection<SalesDataItem> _salesData;
        public  ObservableCollection<SalesDataItem> SalesData
        {
            get
            {
                return _salesData;
            }
            set
            {
                // Compares references, so assigning the same collection again raises no
                // notification.
                if (_salesData != value)
                {
                    _salesData = value;
                    OnPropertyChanged("SalesData");
                }
            }
        }

        public SalesViewModel()
        {
            // The design tool gets 132 items 10 hours apart, the last at hour 1310. At run time
            // there are 1320 items 2 hours apart, the last at hour 2638.
            if (DesignerProperties.IsInDesignTool)
            {
                MakeData(132, 10);
            }
            else
            {
                MakeData(1320, 2);
            }
        }

        private void MakeData(int numToMake, int multiplier)
        {
            // Going through the setter notifies listeners once; the items added afterwards reach
            // them through the collection's own change events.
            SalesData = new ObservableCollection<SalesDataItem>();
            // A new Random with the default seed makes the totals differ between runs.
            Random rnd = new Random();

            // For index e, salestotal is 10 to 39, since the upper bound is exclusive.
            // marketingspend is double the total when e is a multiple of 3 and half otherwise, and
            // Convert.ToInt32 rounds halves to even: 25 gives 12, 27 gives 14. Even e is North and
            // odd e is South. hitgoal is true only when e is a multiple of 5.
            for (int e = 0; e < numToMake; e++)
            {
                //salestotal
                int _salestotal = rnd.Next(10, 40);

                //marketing spend
                int _marketingspend = Convert.ToInt32(_salestotal * ((e % 3 == 0) ? 2 : 0.5));

                //date
                DateTime _datadate = new DateTime(2011, 1, 1).AddHours(e * multiplier);

                //region
                String _region = (e % 2 == 0) ? "North" : "South";

                //hit goal
                Boolean _hitgoal = (e % 5 == 0);

                //New data object
                SalesData.Add(new SalesDataItem(e, _datadate, _salestotal, _marketingspend, _region, _hitgoal));
            }

        }

        public event PropertyChangedEventHandler PropertyChanged;

        
        public void OnPropertyChanged(string propName)
        {
            // Null or empty names are rejected with an exception instead of being raised.
            if (string.IsNullOrEmpty(propName))
            {
                throw new ArgumentException("propName");
            }

            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }
        }
    }

   
}
