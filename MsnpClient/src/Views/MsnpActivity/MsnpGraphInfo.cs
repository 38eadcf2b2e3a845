/*
 * Pairs a graph type with a period and builds its display label once, from localized tokens keyed
 * by each enum name; ToString returns that label.
 */
namespace MsnpClient.Views.MsnpActivity
{
	public class MsnpGraphInfo
	{
		private MsnpGraphs myGraph;
		private MsnpGraphPeriod myPeriod;
		private string myLabel;

		public MsnpGraphInfo(MsnpGraphs graph, MsnpGraphPeriod period)
		{
			this.myGraph = graph;
			this.myPeriod = period;
			// Builds "token (token)" from keys made of "GraphType" or "GraphPeriod" plus the
			// enum's name.
			this.myLabel = WindowsClient.Presentation.LocalizationProvider.GetToken("GraphType" + graph.ToString()) + " (" + WindowsClient.Presentation.LocalizationProvider.GetToken("GraphPeriod" + period.ToString()) + ")";
		}

		public override string ToString()
		{
			return this.myLabel;
		}

		public MsnpGraphs Graph
		{
			get { return this.myGraph; }
		}

		public MsnpGraphPeriod Period
		{
			get { return this.myPeriod; }
		}

	}
}
