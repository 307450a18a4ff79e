/*
 * Holds an observable collection of XSecData rows, reachable both through a public field and the
 * property that wraps it.
 */
using System.Collections.ObjectModel;

namespace GandalfXSec
{
    public class CrossSectionSummary
    { 
        public CrossSectionSummary()
        {
        }

        public ObservableCollection<XSecData> _xSecDataList;
        public ObservableCollection<XSecData> XSecDataList
        {
            get { return _xSecDataList; }
            set { _xSecDataList = value; }
        }
    }
}
