/*
 * Pairs one graph kind with one period and builds a localized label once at construction; ToString
 * returns that label, so a combo box shows the pair directly.
 */
namespace WindowsClient.Presentation.Views.SAActivity
{
    public class SAGraphInfo
    {
        private SAGraphs myGraph;
        private SAGraphPeriod myPeriod;
        private string myLabel;

        public SAGraphInfo(SAGraphs graph, SAGraphPeriod period)
        {
            myGraph = graph;
            myPeriod = period;
            // The lookup keys join a fixed prefix with the enum member name, so the label depends
            // on tokens named after each member.
            myLabel = LocalizationProvider.GetToken("GraphType" + graph.ToString())
                      + " (" + LocalizationProvider.GetToken("GraphPeriod" + period.ToString()) + ")";
        }

        public override string ToString()
        {
            return myLabel;
        }

        public SAGraphs Graph
        {
            get { return myGraph; }
        }

        public SAGraphPeriod Period
        {
            get { return myPeriod; }
        }
    }
}
