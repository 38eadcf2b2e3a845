/*
 * Connects a rule list and a rule editor panel to the server's rule collection. List actions (add,
 * clone, remove, select, move) are handled here: they either load a rule into the editor or change
 * `Server.Rules` inside `WrapServerCall`. Entering the view first lists the server's rules and
 * only then runs the base view entry. Moves reload the list and reselect the moved rule by its new
 * position.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;

using MilaRo;
using WindowsClient.Properties;
using WindowsClient.Presentation.Controls;

#endregion

namespace WindowsClient.Presentation.Views.Rules
	{
	/// <summary>
	/// Represents the <see cref="IView"/> containing 
	/// <see cref="Rule"/> manipulation controls.
	/// </summary>
	public class RuleView : DualPanelView<RuleHeader, RuleListView, RuleItemView>
		{
		/// <summary>
		/// Container created in `InitializeComponent` and disposed in `Dispose` when disposing is
		/// true.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
			{
			if(disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Component Designer generated code
		private void InitializeComponent()
			{
			components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			}
		#endregion

		#region IView Members

		/// <summary>
		/// Gets the list view within this <see cref="IView"/>.
		/// </summary>
		protected RuleListView ListView
			{
			get	{	return listView1;	}
			}

		/// <summary>
		/// Gets the item view within this <see cref="IView"/>.
		/// </summary>
		protected RuleItemView ItemView
			{
			get	{	return detailView1;	}
			}
		
		#endregion
		
		#region Initialization

		/// <summary>
		/// Initializes a new instance of type <see cref="RuleView"/>.
		/// </summary>
		public RuleView()
			{
			InitializeComponent();

			Name = "RuleView";

			// Each list action and both editor actions are routed to the handlers below;
			// `ListView` and `ItemView` return `listView1` and `detailView1`.
			ListView.ActionAdd += new System.EventHandler(ListView_ActionAdd);
			ListView.SelectionChanged += new System.EventHandler(ListView_SelectionChanged);
            ListView.ActionClone += new EventHandler(ListView_ActionClone);
			ListView.ActionMoveDown +=new EventHandler(ListView_ActionMoveDown);
			ListView.ActionMoveUp +=new EventHandler(ListView_ActionMoveUp);
			ListView.ActionMoveFirst +=new EventHandler(ListView_ActionMoveFirst);
			ListView.ActionMoveLast +=new EventHandler(ListView_ActionMoveLast);
			ListView.ActionRemove +=new EventHandler(ListView_ActionRemove);

			ItemView.ActionApply +=new EventHandler(ItemView_ActionApply);
			ItemView.ActionCancel +=new EventHandler(ItemView_ActionCancel);
			}

		public override void Initialize()
			{
			base.Initialize();

			// Help support is registered on `Initialize` and unregistered in `Terminate` before
			// the base teardown runs.
			ParentContainer.RegisterHelpSupport(this, HelpNavigator.Topic, "manual/norlalor_regras.html");
			}

		public override void Terminate()
			{
			ParentContainer.UnregisterHelpSupport(this);
			
			base.Terminate();
			}
		#endregion
		#region Event handling
		#region Action Buttons
		private void ListView_ActionClone(object sender, System.EventArgs e)
			{
			// Cloning needs exactly one selected row; the source rule is looked up by the selected
			// index.
			if(ListView.SelectedItemNames.Count == 1)
				{
				// Clonning a rule
				Rule newRule = new Rule();
				Rule srcRule = Server.Rules[ListView.SelectedItemIndex];

				// Apply a general clone of public simple properties
				newRule.Action = srcRule.Action;
				newRule.Description = srcRule.Description;
				newRule.DestinationAddress = srcRule.DestinationAddress;
				newRule.DestinationPort = srcRule.DestinationPort;
				newRule.Modifiers = srcRule.Modifiers;
				
				// `Plugin` is copied only when the source rule's action is `Redirect`.
				if(srcRule.Action == RuleActions.Redirect)
					{
					newRule.Plugin = srcRule.Plugin;
					}
				
				newRule.SourceAddress = srcRule.SourceAddress;
				newRule.SourcePort = srcRule.SourcePort;

				// The copy is not given the source's `Name`, and it is only loaded into the
				// editor; nothing is added to `Server.Rules` here.
				ItemView.EnterView(newRule);
				}
			}

		private void ItemView_ActionCancel(object sender, System.EventArgs e)
			{
			ListView.Focus();
			}

		private void ItemView_ActionApply(object sender, System.EventArgs e)
			{
			}

		
		private void KeepSelection(TaskHandler task)
			{
			KeepSelection(ListView.SelectedItemIndices, task);
			}

		private void ListView_ActionRemove(object sender, System.EventArgs e)
			{
			DialogResult result;
			TaskHandler task = null;
			ListViewItem[] selectedItems =
				new ListViewItem[ListView.SelectedItemNames.Count];

			// The selection is copied into an array before the prompt, so the removal task works
			// on the rows selected at that moment.
			ListView.SelectedItemNames.CopyTo(selectedItems, 0);

			result = DialogResult.No;

			// nothing to do here
			if(selectedItems.Length == 0)
				return;
				
			// One row gets the single-rule prompt and several rows get the plural one; both
			// default to No.
			if(selectedItems.Length == 1)
				result = MessageBox.Show(
					LocalizationProvider.GetToken("RuleRemovePrompt"), "Norlalor", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			else
				result =  MessageBox.Show(
					LocalizationProvider.GetToken("RuleRemoveManyPrompt"), "Norlalor", 
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
	

			if(result == DialogResult.Yes)
				{
				if(task == null)
					task = delegate
						{
						Rule rule;
						object item;

						// Walks the copied rows from last to first and skips rows already marked
						// `Removed`.
						for(int i = selectedItems.Length-1; i>=0; i--)
							{
							item = selectedItems[i];
							
							if(((CustomListViewItem)item).State == ItemStates.Removed) 
								continue;
	
							rule = Server.Rules[selectedItems[i].Name];
							
							// A rule found by the row's name is removed, and the editor is cleared
							// first if it is showing that rule. A row with no matching rule is
							// instead marked `Removed` and stamped with the current time.
							if(rule != null)
								{
								if( (rule!=null) && (ItemView.CurrentObjectName == rule.Name) )
									ItemView.EnterView(null);

								Server.Rules.Remove(Server.Rules[selectedItems[i].Name]);
								}
							else
									{
									((CustomListViewItem)item).State = ItemStates.Removed;
									((CustomListViewItem)item).Stamp = System.DateTime.Now;
									}
							}
						};
					
				WrapServerCall(task);

				// The list selection is cleared after the removal task has been passed to
				// `WrapServerCall`.
				ListView.SelectedItemNames.Clear();
				}
			}

		private void ListView_ActionMoveUp(object sender, System.EventArgs e)
			{
			// Each move handler maps the rule's place and the rule count to a target. With place 3
			// and count 5: up gives 2, down gives 4, last gives 4 and first gives 0.
			MoveSelected(delegate(int place, int count) { return place - 1; });
			}

		private void ListView_ActionMoveDown(object sender, System.EventArgs e)
			{
			MoveSelected(delegate(int place, int count) { return place + 1; });
			}

		private void ListView_ActionMoveLast(object sender, System.EventArgs e)
			{
			MoveSelected(delegate(int place, int count) { return count - 1; });
			}

		private void ListView_ActionMoveFirst(object sender, System.EventArgs e)
			{
			MoveSelected(delegate(int place, int count) { return 0; });
			}

		// Moves the one selected rule to the place the handler picks from its place and the rule
		// count (kept inside the list), then reloads the list with the moved rule selected.
		private void MoveSelected(Func<int, int, int> target)
			{
			// Moving works on a single selected rule only.
			if(ListView.SelectedItemNames.Count != 1)
				return;

			string name = ListView.SelectedItemNames[0].Name;
			// `index` is captured by the delegate; if the delegate never runs it stays -1 and no
			// row is reselected.
			int index = -1;
			WrapServerCall(delegate
				{
				List<Rule> rules = new List<Rule>(Server.Rules);
				int place = rules.FindIndex(delegate(Rule r) { return r.Name == name; });
				// The target is clamped into 0..Count-1. For example, moving up from place 0 gives
				// -1, which clamps to 0; that equals the place, so no move is made. A name that is
				// not found gives a place of -1, so the move is also skipped.
				index = Math.Max(0, Math.Min(target(place, rules.Count), rules.Count - 1));
				if(place >= 0 && index != place)
					Server.Rules.Move(rules[place], index);
				});

			// Rows are ordered by their place, so the moved rule's row is at its new place.
			ListView.RefreshView();
			ListView.SelectedItemIndices.Clear();
			if(index >= 0)
				ListView.SelectedItemIndices.Add(index);
			}

		#endregion

		private void ListView_SelectionChanged(object sender, System.EventArgs e)
			{
			// Only a single selected row that is not marked `Removed` is opened in the editor, by
			// name; any other selection resets the editor.
			if(
				(ListView.SelectedItemNames.Count == 1) && 
				(((CustomListViewItem)ListView.SelectedItemNames[0]).State != ItemStates.Removed) )
				ItemView.EnterView(ListView.SelectedItemNames[0].Name);
			else
				ItemView.ResetView();
			}

		private void ListView_ActionAdd(object sender, System.EventArgs e)
			{
			// A new rule starts with the `Pass` action, no modifiers and null for the remaining
			// arguments, and is loaded into the editor only.
			ItemView.EnterView(new Rule(RuleActions.Pass, RuleModifiers.None, null, null, null, null, null));
			}

		#endregion

		public override void EnterView(object[] parameters)
			{
			// `Server.Rules.List()` runs inside `WrapServerCall` before `base.EnterView`, so the
			// rules are loaded before the base entry shows them.
			WrapServerCall(delegate
				{	
				Server.Rules.List();
				});
			base.EnterView(parameters); // After. The previous should load the rules.
			}
		}
	}
