// Stand-in for the cross-section factory of MIKE 1D's cross-section library, which no package
// registry here serves: only the members that GandalfXSec calls.

namespace DHI.Mike1D.CrossSectionModule
{
    public enum TopExtensionType
    {
        VerticalUp
    }

    public enum ResistanceFormulation
    {
        StricklerManning
    }

    public enum ResistanceDistribution
    {
        SingleParameter
    }

    public enum RadiusType
    {
        XZ16
    }

    public class FlowResistance
    {
        public ResistanceFormulation Formulation { get; set; }
        public ResistanceDistribution ResistanceDistribution { get; set; }
    }

    public class CrossSectionLocated
    {
        public XSBase BaseCrossSection { get; set; }
    }

    public class CrossSectionFactory
    {
        private bool _isOpen;
        private double[] _levels;
        private CrossSectionPointList _rawPoints = new CrossSectionPointList();

        // The ID, top extension, symmetry, flow resistance, radius type and markers change neither
        // area, width nor radius here; they are accepted and left unused.
        public void BuildPolygon(string id)
        {
            _isOpen = false;
        }

        public void BuildOpen(string id)
        {
            _isOpen = true;
        }

        public void SetTopExtension(TopExtensionType topExtension)
        {
        }

        public void CrossSectionIsSymmetric()
        {
        }

        public void SetFlowResistance(FlowResistance flowResistance)
        {
        }

        public void SetRadiusType(RadiusType radiusType)
        {
        }

        public void SetDefaultMarkers()
        {
        }

        /// <summary>numberOfLevels levels from min to max, both included.</summary>
        public void SetEquidistantProcessingLevelSpecs(int numberOfLevels, double min, double max)
        {
            _levels = new double[numberOfLevels];
            for (int i = 0; i < numberOfLevels; i++)
                _levels[i] = numberOfLevels > 1 ? min + i * (max - min) / (numberOfLevels - 1) : min;
        }

        public void SetRawPoints(CrossSectionPointList points)
        {
            _rawPoints = points;
        }

        public CrossSectionLocated GetCrossSection()
        {
            XSBaseRaw crossSection = new XSBaseRaw(_isOpen);
            crossSection.Points.AddRange(_rawPoints);
            crossSection.ProcessingLevelsSpecs.Levels = _levels;
            return new CrossSectionLocated { BaseCrossSection = crossSection };
        }
    }
}
