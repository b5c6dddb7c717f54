/*
 * Turns diagram model elements into drawable Visible objects: links become line-shaped visibles
 * built from their points, and locations become shape visibles built from their rectangles. Each
 * Factory overload picks the concrete visible by testing the model object's runtime type in a
 * fixed if/else chain. It translates the model's interaction state into a Visible.Mode, then adds
 * names, sequence numbers, stereotypes and edit-tool handles. Inline interactions recurse: a
 * nested diagram's locations and links are built through the same shared factory and scaled into
 * the host rectangle. A link or location type with no branch raises an exception rather than
 * returning null.
 */
namespace BraroBex.UI.Visibles
{
	using BraroBex.Diagrams;
	using BraroBex.Relationships;
	using System;
	using System.Collections.Generic;
	using System.Drawing;

	/// <summary>
	/// This is a factory class
	/// </summary>
	class VisibleFactory
	{
		/// <summary>
		/// Shared instance handed out by GetFactory. The class keeps no other fields, so every
		/// caller works with the same stateless object.
		/// </summary>
		static VisibleFactory factory;

		/// <summary>
		/// Creates the shared instance on the first call and returns that same instance on every
		/// later call.
		/// </summary>
		public static VisibleFactory GetFactory()
		{
			if (factory == null)
			{
				factory = new VisibleFactory();
			}
			return factory;
		}

		/// <summary>
		/// Provided-interface links are the only relationship type built from the link's absolute
		/// points. Every other type uses the points returned by GetLinkPoints.
		/// </summary>
		private bool RequiresAbsolutePoints(Link link)
		{
			if (link.GetRelationship() is BraroBex.Relationships.ProvidedInterface)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Builds the line visible for a link: it converts the points, maps the link state to a
		/// mode, picks the visible subclass from the relationship type, then adds the
		/// sequence-number prefix and the texts. Because `is` also matches subclasses, the first
		/// test in the chain that fits wins, so a relationship type must be tested before any base
		/// type of it.
		/// </summary>
		public Visible Factory(Link link)
		{
			OneDimension visible = null;
			List<VisiblePoint> visibles = new List<VisiblePoint>();
			// A link with fewer than two points keeps the empty list, and its visible is still
			// built with no points rather than being rejected.
			if (link.GetLinkPoints().Count >= 2)
			{
				if (RequiresAbsolutePoints(link))
				{
					visibles = ConvertLinkPointsToVisiblePoints(link.GetAbsoluteLinkPoints());
				}
				else
				{
					visibles = ConvertLinkPointsToVisiblePoints(link.GetLinkPoints());
				}
			}
			// The mode is computed once and shared by whichever visible the chain below creates.
			Visible.Mode mode = GetModeFromState(link.GetState());
			Relationship relation = link.GetRelationship();
			if (link.GetRelationship() is BraroBex.Relationships.Dependency)
			{
				visible = new Visibles.Dependency(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Association)
			{
				visible = new Visibles.Association(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Include)
			{
				visible = new Visibles.Include(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Extend)
			{
				visible = new Visibles.Extend(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.NoteAnchor)
			{
				visible = new Visibles.NoteAnchor(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Generalization)
			{
				visible = new Visibles.Generalization(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.SynchronousMessage)
			{
				visible = new Visibles.SynchronousMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.AsynchronousMessage)
			{
				visible = new Visibles.AsynchronousMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.MessageReturn)
			{
				visible = new Visibles.MessageReturn(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.ObjectCreationMessage)
			{
				visible = new Visibles.ObjectCreationMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.ObjectDestructionMessage)
			{
				visible = new Visibles.ObjectDestructionMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.FoundMessage)
			{
				visible = new Visibles.FoundMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.LostMessage)
			{
				visible = new Visibles.LostMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.BehavioralTransition)
			{
				visible = new Visibles.BehavioralTransition(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Realization)
			{
				visible = new Visibles.Realization(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Composition)
			{
				visible = new Visibles.Composition(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Aggregation)
			{
				visible = new Visibles.Aggregation(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.ControlFlow)
			{
				visible = new Visibles.ControlFlow(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.NavigableToNavigableLink)
			{
				visible = new Visibles.NavigableToNavigableLink(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.NotNavigableToNavigableLink)
			{
				visible = new Visibles.NotNavigableToNavigableLink(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.UndefinedToNavigableLink)
			{
				visible = new Visibles.UndefinedToNavigableLink(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.UndefinedToUndefinedLink)
			{
				visible = new Visibles.UndefinedToUndefinedLink(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.NotNavigableToNotNavigableLink)
			{
				visible = new Visibles.NotNavigableToNotNavigableLink(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.LocationAssociation)
			{
				visible = new Visibles.LocationAssociation(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.LocationDependency)
			{
				visible = new Visibles.LocationDependency(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Connector)
			{
				visible = new Visibles.Connector(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.ProvidedInterface)
			{
				visible = new Visibles.ProvidedInterface(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.CommunicationMessage)
			{
				visible = new Visibles.CommunicationMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.RequiredInterface)
			{
				visible = new Visibles.RequiredInterface(visibles, mode);
				// A required-interface visible also needs the rectangle of the link's end
				// location, which it receives as its circle rectangle.
				RequiredInterface requiredInterface = (RequiredInterface)visible;
				requiredInterface.SetCircleRectangle(link.GetEndLocation().GetRectangle());
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.Timeline)
			{
				visible = new Visibles.Timeline(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.TimingMessage)
			{
				visible = new Visibles.TimingMessage(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.FreeStyleLine)
			{
				visible = new Visibles.FreeStyleLine(visibles, mode);
			}
			else
				if (link.GetRelationship() is BraroBex.Relationships.LocationLink)
			{
				visible = new Visibles.LocationLink(visibles, mode);
			}
			else
			{
				// Reached only when the relationship matches none of the types above, so adding a
				// relationship type needs a branch here.
				throw BraroBex.Exceptions.GetInstance().GetException(BraroBex.Exceptions.Type.NoAppropiateVisibleForLink);
			}

			// Sequenced relationships get a "number." prefix drawn just left of the link text. For
			// example, sequence number 3 gives "3."; if that measures 12 pixels wide and the text
			// rectangle starts at X=100, the prefix rectangle starts at X=88 on the same Y.
			if (relation is SequencedRelationship && link.GetLinkText() != null)
			{
				SequencedRelationship sequencedRelationship = (SequencedRelationship)relation;
				uint sequenceNo = sequencedRelationship.GetSequenceNo();
				string name = sequenceNo + ".";
				Rectangle r;
				Size size = BraroBex.Util.GetTextSize(name);
				// While the link is being edited, the prefix follows the editing box so it stays
				// beside the text being typed.
				if (link.GetState() == Link.State.Editing)
				{
					r = link.GetEditingTextRectangle();
				}
				else
				{
					r = link.GetTextRectangle();
				}
				Rectangle textR = new Rectangle(r.X - size.Width, r.Y, size.Width, size.Height);
				// The prefix is added both as a normal name and as an editing-mode name, so it
				// remains visible whether or not the link is in edit mode.
				visible.AddName(name, textR, Visible.Mode.Normal);
				visible.AddNameInEditingMode(name, textR, Visible.Mode.Normal);
			}
			// Stereotypes and the link's text slots are added after the prefix; see
			// SetText(Visible, Link).
			SetText(visible, link);
			return visible;
		}

		/// <summary>
		/// Builds the shape visible for a location from its rectangle and mapped state. Some
		/// branches pass extra layout taken from the location, such as separator lines, header
		/// rectangles or a nested diagram. Texts and the edit tool are attached after the chain.
		/// </summary>
		public Visible Factory(Location location)
		{
			Visible visible = null;
			Rectangle r = location.GetRectangle();
			Location.State state = location.GetState();
			if (location is LocationNote)
			{
				visible = new Visibles.Note(r, GetModeFromState(state));
			}
			else
				if (location is LocationClass)
			{
				visible = new Visibles.Class(r, GetModeFromState(state));
				LocationClass locationClass = (LocationClass)location;
				Visibles.Class classVisible = (Visibles.Class)visible;
				// The class compartment lines are absolute Y values: the location's top plus each
				// stored offset. For example, Y=50 with a first-line height of 20 puts the first
				// line at Y=70.
				classVisible.SetFirstLine(r.Y + locationClass.GetFirstLineHeight());
				classVisible.SetSecondLine(r.Y + locationClass.GetSecondLineHeight());
			}
			else
				if (location is LocationSystemBoundary)
			{
				visible = new Visibles.SystemBoundary(r, GetModeFromState(state));
			}
			else
				if (location is LocationActor)
			{
				visible = new Visibles.Actor(r, GetModeFromState(state));
			}
			else
				if (location is LocationLifeline)
			{
				// Lifelines receive the fixed box height constant from LocationLifeline along with
				// the rectangle.
				visible = new Visibles.Lifeline(r, LocationLifeline.BOX_HEIGHT, GetModeFromState(state));
			}
			else
				if (location is LocationInitialStartState)
			{
				visible = new Visibles.InitialStartState(r, GetModeFromState(state));
			}
			else
				if (location is LocationFinalState)
			{
				visible = new Visibles.FinalState(r, GetModeFromState(state));
			}
			else
				if (location is LocationBehavioralState)
			{
				visible = new Visibles.BehavioralState(r, GetModeFromState(state));
				LocationBehavioralState behavioralState = (LocationBehavioralState)location;
				// A behavioral state passes both whether its separator is shown and the
				// separator's absolute Y, which is the rectangle top plus the separator height.
				bool isShowingMiddleLine = behavioralState.GetSeparatorIsShowed();
				Visibles.BehavioralState bs = (Visibles.BehavioralState)visible;
				bs.SetMiddleLineShouldShow(isShowingMiddleLine);
				bs.SetMiddleLineY(behavioralState.GetRectangle().Y + behavioralState.GetSeparatorHeight());
			}
			else
				if (location is LocationJunction)
			{
				visible = new Visibles.Junction(r, GetModeFromState(state));
			}
			else
				if (location is LocationChoicePseudoState)
			{
				visible = new Visibles.ChoicePseudoState(r, GetModeFromState(state));
			}
			else
				if (location is LocationEntryPseudoState)
			{
				visible = new Visibles.EntryPseudoState(r, GetModeFromState(state));
			}
			else
				if (location is LocationExitPseudoState)
			{
				visible = new Visibles.ExitPseudoState(r, GetModeFromState(state));
			}
			else
				if (location is LocationTerminatePseudoState)
			{
				visible = new Visibles.TerminatePseudoState(r, GetModeFromState(state));
			}
			else
				if (location is LocationShallowHistoryPseudoState)
			{
				visible = new Visibles.ShallowHistoryPseudo(r, GetModeFromState(state));
			}
			else
				if (location is LocationDeepHistoryPseudoState)
			{
				visible = new Visibles.DeepHistoryPseudo(r, GetModeFromState(state));
			}
			else
				if (location is LocationSignalReceive)
			{
				visible = new Visibles.SignalReceive(r, GetModeFromState(state));
			}
			else
				if (location is LocationSignalSend)
			{
				visible = new Visibles.SignalSend(r, GetModeFromState(state));
			}
			else
				if (location is LocationFoundLost)
			{
				visible = new Visibles.FoundLost(r, GetModeFromState(state));
			}
			else
				if (location is LocationClass)
			{
				visible = new Visibles.Class(r, GetModeFromState(state));
			}
			else
				if (location is LocationInitialNode)
			{
				visible = new Visibles.InitialNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationFinalNode)
			{
				visible = new Visibles.FinalNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationFlowFinalNode)
			{
				visible = new Visibles.FlowFinalNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationCallActionNode)
			{
				visible = new Visibles.CallActionNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationMergeDecisionNode)
			{
				visible = new Visibles.MergeDecisionNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationHorizontalForkJoinNode)
			{
				visible = new Visibles.HorizontalForkJoinNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationVerticalForkJoinNode)
			{
				visible = new VerticalForkJoinNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationSendSignalNode)
			{
				visible = new Visibles.SendSignalNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationAcceptEventActionNode)
			{
				visible = new AcceptEventActionNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationAcceptTimeEventActionNode)
			{
				visible = new AcceptTimeEventActionNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationObject)
			{
				visible = new Visibles.Object(r, GetModeFromState(state));
			}
			else
				if (location is LocationDeviceNode)
			{
				visible = new Visibles.DeviceNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationExecutionEnvironmentNode)
			{
				visible = new Visibles.ExecutionEnvironmentNode(r, GetModeFromState(state));
			}
			else
				if (location is LocationArtifact)
			{
				visible = new Visibles.Artifact(r, GetModeFromState(state));
			}
			else
				if (location is LocationComponent)
			{
				visible = new Visibles.Component(r, GetModeFromState(state));
			}
			else
				if (location is LocationPackage)
			{
				visible = new Visibles.Package(r, GetModeFromState(state));
			}
			else
				if (location is LocationStructuredClass)
			{
				// The structured class gets its first-line height through the constructor as the
				// stored value, not offset by r.Y as the Class branch does.
				LocationStructuredClass locationStructuredClass = (LocationStructuredClass)location;
				int firstLineHeight = locationStructuredClass.GetFirstLineHeight();
				visible = new Visibles.StructuredClass(r, GetModeFromState(state), firstLineHeight);
			}
			else
				if (location is LocationPart)
			{
				visible = new Visibles.Part(r, GetModeFromState(state));
			}
			else
				if (location is LocationNameOnlyClass)
			{
				visible = new Visibles.NameOnlyClass(r, GetModeFromState(state));
			}
			else
				if (location is LocationProvidedLollipop)
			{
				visible = new Visibles.ProvidedLollipop(r, GetModeFromState(state));
			}
			else
				if (location is LocationRequiredLollipop)
			{
				visible = new Visibles.RequiredLollipop(r, GetModeFromState(state));
			}
			else
				if (location is LocationLollipop)
			{
				visible = new Visibles.Lollipop(r, GetModeFromState(state));
			}
			else
				if (location is LocationCommunicationLifeline)
			{
				visible = new Visibles.CommunicationLifeline(r, GetModeFromState(state));
			}
			else
				if (location is LocationInlineInteraction)
			{
				// An inline interaction copies its header rectangle and, when it references a
				// sequence diagram, renders that diagram's elements as children.
				visible = new Visibles.InlineInteraction(r, GetModeFromState(state));
				LocationInlineInteraction locationInlineInteraction = (LocationInlineInteraction)location;
				InlineInteraction inlineInteraction = (InlineInteraction)visible;
				inlineInteraction.SetHeaderRectangle(locationInlineInteraction.GetHeadingRectangle());
				Diagram diagram = locationInlineInteraction.GetSequenceDiagram();
				// Set to true whenever a diagram is referenced, even if that diagram yields no
				// visibles.
				bool isCovered = false;
				if (diagram != null)
				{
					isCovered = true;
					// A single ratio, computed from the diagram's frame and this location, scales
					// every child visible.
					float ratio = GetScaleRatio(diagram.GetFrame(), locationInlineInteraction);
					List<Visible> visibles = CreateVisiblesFromDiagram(diagram);
					// The ratio and the offset (the host rectangle's top-left corner) are
					// reapplied with the same values on each pass. When the nested diagram
					// produces no visibles, they are never set.
					foreach (Visible visibleFromDiagram in visibles)
					{
						Rectangle rect = locationInlineInteraction.GetRectangle();
						int x = rect.X;
						Rectangle rect2 = locationInlineInteraction.GetRectangle();
						int y = rect2.Y;
						inlineInteraction.SetRatio(ratio);
						inlineInteraction.SetOffset(x, y);
						inlineInteraction.AddVisible(visibleFromDiagram);
					}
				}
				// Tells the visible whether a nested diagram was found, independently of how many
				// children were added.
				inlineInteraction.SetHasDiagram(isCovered);
			}
			else
				if (location is LocationInteractionOccurrence)
			{
				visible = new Visibles.InteractionOccurrence(r, GetModeFromState(state));
				LocationInteractionOccurrence locationInteractionUse = (LocationInteractionOccurrence)location;
				InteractionOccurrence interactionUse = (InteractionOccurrence)visible;
				// Interaction occurrences, frames, partitions and combined fragments each copy the
				// heading rectangle from their location, in the same way.
				interactionUse.SetHeaderRectangle(locationInteractionUse.GetHeadingRectangle());
			}
			else
				if (location is LocationTimingLifeline)
			{
				visible = new Visibles.TimingLifeline(r, GetModeFromState(state));
			}
			else
				if (location is LocationTimingState)
			{
				visible = new Visibles.TimingState(r, GetModeFromState(state));
			}
			else
				if (location is LocationDurationConstraint)
			{
				visible = new Visibles.DurationConstraint(r, GetModeFromState(state));
			}
			else
				if (location is LocationSubsystem)
			{
				visible = new Visibles.Subsystem(r, GetModeFromState(state));
			}
			else
				if (location is LocationFrame)
			{
				visible = new Visibles.Frame(r, GetModeFromState(state));
				LocationFrame locationFrame = (LocationFrame)location;
				Frame frame = (Frame)visible;
				frame.SetHeaderRectangle(locationFrame.GetHeadingRectangle());
			}
			else
				if (location is LocationPartition)
			{
				visible = new Visibles.Partition(r, GetModeFromState(state));
				LocationPartition locationPartition = (LocationPartition)location;
				Partition partition = (Partition)visible;
				partition.SetHeaderRectangle(locationPartition.GetHeadingRectangle());
			}
			else
				if (location is LocationCombinedFragment)
			{
				visible = new Visibles.CombinedFragment(r, GetModeFromState(state));
				LocationCombinedFragment locationCombinedFragment = (LocationCombinedFragment)location;
				CombinedFragment combinedFragment = (CombinedFragment)visible;
				combinedFragment.SetHeaderRectangle(locationCombinedFragment.GetHeadingRectangle());
			}
			else
				if (location is LocationFreeStyleText)
			{
				visible = new Visibles.FreeStyleText(r, GetModeFromState(state));
			}
			else
				if (location is LocationUseCase)
			{
				visible = new Visibles.UseCase(r, GetModeFromState(state));
			}
			else
				if (location is LocationCompositeState)
			{
				visible = new Visibles.CompositeState(r, GetModeFromState(state));
				Visibles.CompositeState bs = (Visibles.CompositeState)visible;
				LocationCompositeState locationCompositeState = (LocationCompositeState)location;
				// A composite state receives only the absolute separator Y; unlike the behavioral
				// state branch, no show or hide flag is passed.
				bs.SetMiddleLineY(locationCompositeState.GetRectangle().Y + locationCompositeState.GetSeparatorHeight());
			}
			else
			{
				// Reached only when the location matches none of the types above.
				throw BraroBex.Exceptions.GetInstance().GetException(BraroBex.Exceptions.Type.NoAppropiateVisibleForLocation);
			}

			if (visible != null)
			{
				// Texts are attached before the edit tool. Both depend on the location's current
				// state.
				SetText(visible, location);
				SetEditTool(visible, location);
				return visible;
			}
			return null;
		}

		/// <summary>
		/// Takes the smaller of the width and height ratios so the nested content fits the host in
		/// both directions while keeping its proportions. For example, a 400x300 frame in a 200x200
		/// host gives 0.5 and about 0.667, so the result is 0.5. The division is in float, so a
		/// zero-sized frame yields infinity or NaN rather than throwing.
		/// </summary>
		private float GetScaleRatio(LocationFrame locationFrame, LocationInlineInteraction locationInlineInteraction)
		{
			int locationFrameWidth = locationFrame.GetRectangle().Width;
			int locationInlineInteractionWidth = locationInlineInteraction.GetRectangle().Width;
			int locationFrameHeight = locationFrame.GetRectangle().Height;
			int locationInlineInteractionHeight = locationInlineInteraction.GetRectangle().Height;
			float ratioWidth = locationInlineInteractionWidth * 1.0f / locationFrameWidth;
			float ratioHeight = locationInlineInteractionHeight * 1.0f / locationFrameHeight;
			float ratio = Math.Min(ratioWidth, ratioHeight);
			return ratio;
		}

		/// <summary>
		/// Builds children in three passes over the diagram: valid background locations, then valid
		/// links, then valid non-background locations. The returned list keeps that order, and
		/// invalid elements are left out.
		/// </summary>
		private List<Visible> CreateVisiblesFromDiagram(Diagram diagram)
		{
			List<Visible> visibles = new List<Visible>();
			foreach (Location location in diagram.GetLocations())
			{
				if (location.IsValid() && location.IsBackground())
				{
					// Recursion goes through the shared factory, so a nested inline interaction
					// can itself contain another diagram.
					Visible visible = VisibleFactory.GetFactory().Factory(location);
					if (visible != null)
					{
						visibles.Add(visible);
					}
				}
			}
			foreach (Link link in diagram.GetLinks())
			{
				if (link.IsValid())
				{
					Visible visible = VisibleFactory.GetFactory().Factory(link);
					if (visible != null)
					{
						visibles.Add(visible);
					}
				}
			}
			foreach (Location location in diagram.GetLocations())
			{
				if (location.IsValid() && !location.IsBackground())
				{
					Visible visible = VisibleFactory.GetFactory().Factory(location);
					if (visible != null)
					{
						visibles.Add(visible);
					}
				}
			}
			return visibles;
		}

		/// <summary>
		/// The edit tool is shown only for locations that have one and are in the Editing,
		/// Selected, Dragging or EditingPopUp state. Resizing, roll-over and idle states leave it
		/// hidden.
		/// </summary>
		private void SetEditTool(Visible visible, Location location)
		{
			if (location.HasEditTool())
			{
				// The non-short-circuit `|` evaluates all four comparisons, which gives the same
				// result as `||` here.
				if (location.GetState() == Location.State.Editing |
					location.GetState() == Location.State.Selected |
					location.GetState() == Location.State.Dragging |
					location.GetState() == Location.State.EditingPopUp)
				{
					visible.SetEditToolRectangle(location.GetEditToolRectangle());
					visible.ShowEditTool();
				}
			}
		}

		/// <summary>
		/// Adds a location's text. Multi-text locations get one name per text index through the
		/// text setters. Any other location that is editable gets either one name or one editing
		/// box. Locations that are neither get no text.
		/// </summary>
		private void SetText(Visible visible, Location location)
		{
			Location.State state = location.GetState();
			if (location is MultipleTextsLocation)
			{
				MultipleTextsLocation multipleTextsLocation = (MultipleTextsLocation)location;
				int index = multipleTextsLocation.GetTextIndex();

				int noOfTexts = multipleTextsLocation.GetNoOfTexts();
				// While editing, the text at the edited index is skipped so the editing box can
				// replace it. For example, with three texts and index 1 being edited, names are
				// added for indices 0 and 2 only.
				for (int i = 0; i < noOfTexts; i++)
				{
					BraroBex.Diagrams.TextSetters.TextSetter textSetter = BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(location, i);
					Rectangle rectangle = textSetter.GetTextRectangle();
					string text = textSetter.GetText();
					if (GetModeFromState(state) != Visible.Mode.EditingName || index != i)
					{
						VisibleText visibleText = visible.AddName(text, rectangle, Visible.Mode.Normal);
						// The font style comes from each text's setter, so the texts of one
						// location can be styled differently.
						visibleText.SetFontStyle(textSetter.GetFontStyle());
					}
				}
				if (GetModeFromState(state) == Visible.Mode.EditingName)
				{
					var textSetter = BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(location, index);
					Rectangle rectangle = textSetter.GetEditingTextRectangle();
					string text = textSetter.GetText();
					// The edit box shows the location's in-progress editing text, not the setter's
					// stored text. The setter decides whether the Enter key is accepted.
					visible.SetEditingName(location.GetEditingText(), rectangle);
					visible.SetAllowEnterKey(textSetter.GetAllowEnterKey());
				}
			}
			else
			if (location.IsEditable())
			{
				// For a single-text location, the state chooses between an editing box and a
				// normal name, so the two never appear together.
				BraroBex.Diagrams.TextSetters.TextSetter textSetter = BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(location);
				Rectangle rectangle;
				if (GetModeFromState(state) == Visible.Mode.EditingName)
				{
					rectangle = textSetter.GetEditingTextRectangle();
					visible.SetEditingName(location.GetEditingText(), rectangle);
				}
				else
				{
					rectangle = textSetter.GetTextRectangle();
					string text = textSetter.GetText();
					visible.AddName(text, rectangle, Visible.Mode.Normal);
				}
			}
		}

		/// <summary>
		/// Resizing maps to Selected, so a resizing shape is drawn as selected. Roll-over states
		/// keep their own modes, and any state not listed maps to Normal.
		/// </summary>
		private Visible.Mode GetModeFromState(Location.State state)
		{
			switch (state)
			{
				case Location.State.Editing: return Visible.Mode.EditingName;
				case Location.State.None: return Visible.Mode.Normal;
				case Location.State.Selected: return Visible.Mode.Selected;
				case Location.State.Dragging: return Visible.Mode.Dragging;
				case Location.State.Resizing: return Visible.Mode.Selected;
				case Location.State.RollOver: return Visible.Mode.RollOver;
				case Location.State.RollOverInvalid: return Visible.Mode.RollOverInvalid;
				case Location.State.EditingPopUp: return Visible.Mode.EditingPopUp;
				default: return Visible.Mode.Normal;
			}
		}

		/// <summary>
		/// Links, link points and link texts each use only four states, and any other state falls
		/// back to Normal.
		/// </summary>
		private Visible.Mode GetModeFromState(Link.State state)
		{
			Visible.Mode mode;
			switch (state)
			{
				case Link.State.Dragging: mode = Visible.Mode.Dragging; break;
				case Link.State.Editing: mode = Visible.Mode.EditingName; break;
				case Link.State.None: mode = Visible.Mode.Normal; break;
				case Link.State.Selected: mode = Visible.Mode.Selected; break;
				default: mode = Visible.Mode.Normal; break;
			}
			return mode;
		}

		private Visible.Mode GetModeFromState(LinkPoint.State state)
		{
			Visible.Mode mode;
			switch (state)
			{
				case LinkPoint.State.Dragging: mode = Visible.Mode.Dragging; break;
				case LinkPoint.State.Editing: mode = Visible.Mode.EditingName; break;
				case LinkPoint.State.None: mode = Visible.Mode.Normal; break;
				case LinkPoint.State.Selected: mode = Visible.Mode.Selected; break;
				default: mode = Visible.Mode.Normal; break;
			}
			return mode;
		}

		private Visible.Mode GetModeFromState(LinkText.State state)
		{
			Visible.Mode mode;
			switch (state)
			{
				case LinkText.State.Dragging: mode = Visible.Mode.Dragging; break;
				case LinkText.State.Editing: mode = Visible.Mode.EditingName; break;
				case LinkText.State.None: mode = Visible.Mode.Normal; break;
				case LinkText.State.Selected: mode = Visible.Mode.Selected; break;
				default: mode = Visible.Mode.Normal; break;
			}
			return mode;
		}

		/// <summary>
		/// Each point keeps its own mapped state, so a single point can be drawn as dragged or
		/// selected apart from its link.
		/// </summary>
		private VisiblePoint ConvertLinkPointToVisiblePoint(LinkPoint linkPoint)
		{
			VisiblePoint visiblePoint = new VisiblePoint(linkPoint.GetPoint(), GetModeFromState(linkPoint.GetState()));
			return visiblePoint;
		}

		/// <summary>
		/// The order of the link's points is kept, and the line visibles rely on it for the path.
		/// </summary>
		private List<VisiblePoint> ConvertLinkPointsToVisiblePoints(List<LinkPoint> linkPoints)
		{
			List<VisiblePoint> visiblePoints = new List<VisiblePoint>();
			foreach (LinkPoint linkPoint in linkPoints)
			{
				visiblePoints.Add(ConvertLinkPointToVisiblePoint(linkPoint));
			}
			return visiblePoints;
		}

		/// <summary>
		/// Adds a link's stereotypes above its text and fills its three text slots, then puts in
		/// the editing box when the link is being edited.
		/// </summary>
		private void SetText(Visible visible, Link link)
		{
			Relationship relationship = link.GetRelationship();

			// stereotypes
			List<BraroBex.Stereotypes.Stereotype> stereotypes = relationship.GetStereotypes();
			// Stereotypes are drawn only when the relationship returns a list and the link has a
			// text. A link without text gets no stereotypes even if the relationship has some.
			if (stereotypes != null
				&& link.GetLinkText() != null
				)
			{
				foreach (BraroBex.Stereotypes.Stereotype stereotype in stereotypes)
				{
					Rectangle frame = link.GetTextRectangle();
					Size size = BraroBex.Util.GetTextSize(stereotype.GetText());
					// Each stereotype is measured, aligned top and centre within the link's text
					// rectangle, then moved up by its own height so it sits above that rectangle.
					// It is added in both normal and editing mode.
					Rectangle position = BraroBex.Util.GetAlignedPosition(frame, size, BraroBex.Util.VerticalAlignment.Top, BraroBex.Util.HorizontalAlignment.Centre);
					position.Y -= position.Height;
					visible.AddName(stereotype.GetText(), position, Visible.Mode.Normal);
					visible.AddNameInEditingMode(stereotype.GetText(), position, Visible.Mode.Normal);
				}
			}

			// assemble text setters
			for (int i = 0; i < 3; i++)
			{
				// Text slots 0 to 2 are built through the text setter factory. The slot currently
				// being edited is skipped because the editing box below replaces it.
				if (link.GetState() != Link.State.Editing
					|| i != link.GetEditingTextIndex()
					)
				{
					BraroBex.Diagrams.TextSetters.TextSetter textSetter = BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(link, i);
					// The setter is cast to LinkTextSetter, so a setter of any other kind would
					// make this cast throw.
					BraroBex.Diagrams.TextSetters.LinkTextSetter linkTextSetter = (BraroBex.Diagrams.TextSetters.LinkTextSetter)textSetter;
					LinkText linkText = linkTextSetter.GetLinkText();
					// Slots with no LinkText are left out. Each added name takes its mode from its
					// own LinkText state, not from the link's state.
					if (linkText != null)
					{
						visible.AddName(textSetter.GetText(), textSetter.GetTextRectangle(), GetModeFromState(linkTextSetter.GetLinkText().GetState()));
					}
				}
			}

			// In edit mode, the editing box takes both its text and its rectangle from the setter
			// for the edited index. The location version instead reads the text from the location.
			if (link.GetState() == Link.State.Editing)
			{
				int index = link.GetEditingTextIndex();
				BraroBex.Diagrams.TextSetters.TextSetter textSetter = BraroBex.Diagrams.TextSetters.TextSetterFactory.GetFactory().Factory(link, index);
				visible.SetEditingName(textSetter.GetEditingText(), textSetter.GetEditingTextRectangle());
			}
		}
	}
}
