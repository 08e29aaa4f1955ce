/*
 * Handles what is dropped onto this view's canvas, and the paste and move helpers those drops use.
 * Each drop handler reads one data format: URL text, a GraphicsDragAndDropList, or a
 * WikipediaDragAndDropList. Each then branches on _ddeDragOverGraphics, the item highlighted while
 * hovering. When it is null, the handler creates or places items in _currentNode, and only in
 * Normal view. Otherwise the highlight is switched off, the field is cleared, and the drop is
 * applied to that item or to the graphics behind it, chosen by ViewStyle. GetPointOnCanvas turns
 * screen or client pixels into canvas units using the scroll bar values and _canvasRate, and
 * DoGraphicsPasteHere clones items into a node.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Web;
using System.Data;

using System.Windows.Forms;


namespace SoulLinkMap
{
	public partial class GraphicsNormalView : BusinessFormBase , ISoulLinkMapView
	{
		/// <summary>
		/// Turns dropped text into a LinkTo from the root's link list and lets the user rename it
		/// in an input box at the cursor. It then either makes a new rectangle holding the link or
		/// adds the link to the hovered item.
		/// </summary>
		private void DropURL(DragEventArgs e)
		{
			string url = e.Data.GetData( DataFormats.Text ).ToString();
			// An empty text ends the drop before any dialog is shown or any state is touched.
			if(string.IsNullOrEmpty(url)){
				return;
			}
			
			LinkTo link = LinkToList.GetLinkTo(
				BusinessCommonResource.RootNode ,
				LinkType.LinkToUrl ,
				url
			);
			// The dialog starts with the link's current DisplayName. Cancelling also stops the
			// hovered item blinking and clears it, so no stale highlight remains.
			using (GraphicsInputbox dlg = new GraphicsInputbox(
				"Urlの名称を指定します" ,
				"Url名" ,
				link.DisplayName ,
				true ,
				System.Windows.Forms.Cursor.Position
			)){
				DialogResult result = dlg.ShowDialog();
				if(result != DialogResult.OK){
					if(_ddeDragOverGraphics != null){
						_ddeDragOverGraphics.IsBlink = false;
						_ddeDragOverGraphics = null;
					}
					return;
				}
				link.DisplayName = dlg.Answer;
			}
			
			// With no hovered item a new rectangle is made, but in overlook views the drop is
			// dropped silently, even though the user already confirmed the name.
			if(_ddeDragOverGraphics == null){
				if( ViewStyle != ViewStyleType.Normal ){
					return;
				}
				
				// Passing true makes a mouse outside the canvas fall back to the centre of the
				// visible area.
				Point layoutPosition = GetPointOnCanvas( this.pctScreen ,true);
				
				this.Cursor = Cursors.WaitCursor;
				try{
					BusinessFilerRectangle   g = new BusinessFilerRectangle( this._currentNode , layoutPosition ,40 ,40);
					
					// The priority is taken over the whole tree from RootNode, not just the
					// current node.
					g.Priority = GraphicsBaseList.NextAvailablePriority( BusinessCommonResource.RootNode );
					g.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
					// The default style is applied before ID and frame colours are set, so those
					// explicit values override whatever the style assigns.
					if(BusinessCommonResource.DefaultGraphicsStyle != null){
						BusinessCommonResource.DefaultGraphicsStyle.AssignStyle( g );
					}
					
					g.ID              = link.DisplayName;
					g.DisplayLongDirectoryName = false;
					g.InsideFrameColor  = Color.SeaShell;
					g.OutsideFrameColor = Color.DarkGreen;
					
					g.LinkedItems.AddWithInDuplicateCheck( link );
					
					HookIGraphicsEvents( g );
					
					// Everything in the current node is deselected first, so the new rectangle
					// ends up the only selected item there.
					GraphicsBaseList.SetSelected( _currentNode ,false ,false );
					g.Selected = true;
				}finally{
					this.Cursor = Cursors.Default;
				}
				
				this.pctScreen.Invalidate();
			
				SetMessage( "URLを取り込みました(1)" ,MessageType.Normal );
			
			}else{
				// The highlight is reset and the field cleared before applying the link, so every
				// outcome below leaves no hovered item behind.
				_ddeDragOverGraphics.IsBlink = false;
				IGraphicsBase target = _ddeDragOverGraphics;
				_ddeDragOverGraphics = null;
				
				// The new attribute list is empty and the link list holds this one link. The
				// success message reports ttribs.Count, the size of that list.
				GraphicsAttributeList attribute = new GraphicsAttributeList();
				LinkToList            ttribs = new LinkToList();
				ttribs.AddWithInDuplicateCheck( link );
				
				bool effectedDrop = false;
				// Normal view accepts any item implementing IIncludeLinkToList. The overlook views
				// accept only their own overlook type. Any other case leaves effectedDrop false
				// and shows the warning.
				switch( ViewStyle ){
				case ViewStyleType.Normal:
					if(target as IIncludeLinkToList != null){
						target.Attributes.AddWithInDuplicateCheck( attribute );
						(target as IIncludeLinkToList).LinkedItems.AddWithInDuplicateCheck( ttribs );
						effectedDrop = true;
					}
					break;
				case ViewStyleType.OverlookBody:{
					BusinessOverlookBody list = target as BusinessOverlookBody;
					if(list != null){
						GraphicsAttributeList attribs = list.Attributes;
						attribs.AddWithInDuplicateCheck( attribute );
						// The Attributes list is read, changed, then assigned back, so the setter
						// runs with the updated list.
						list.Attributes = attribs;
						list.AddLinkToList( ttribs ,false );
						effectedDrop = true;
					}}
					break;
				case ViewStyleType.OverlookSoul:{
					BusinessOverlookSoul list = target as BusinessOverlookSoul;
					if(list != null){
						GraphicsAttributeList attribs = list.Attributes;
						attribs.AddWithInDuplicateCheck( attribute );
						list.Attributes = attribs;
						list.AddLinkToList( ttribs ,false );
						effectedDrop = true;
					}}
					break;
				}
				
				this.pctScreen.Invalidate();
				
				if(effectedDrop){
					SetMessage(
						"リンク先に追加しました(" + ttribs.Count + ")"
						,MessageType.Normal
					);
					return;
				}
				
				SetMessage(
					"このアイテムはドロップ処理を受け付けません"
					,MessageType.Warning
				);
			}
		}
		
		/// <summary>
		/// Handles graphics dragged within or into the map. It stops if the drag list is missing or
		/// empty, or if its first entry has no RootNode. Comparing that root with
		/// BusinessCommonResource.RootNode decides whether the items come from another root, which
		/// allows paste only.
		/// </summary>
		private void DropGraphics(DragEventArgs e)
		{
			GraphicsDragAndDropList transinfo = null;
			if( e.Data.GetDataPresent(typeof(GraphicsDragAndDropList)) ) {
				transinfo = e.Data.GetData(typeof(GraphicsDragAndDropList)) as GraphicsDragAndDropList;
			}
			if(transinfo == null){
				return;
			}
			
			int cnt = transinfo.Count;
			if(cnt.Equals(0)){
				return;
			}
			if(transinfo[0].RootNode == null){
				return;
			}
			
			bool differentRoot = !( BusinessCommonResource.RootNode.Equals( transinfo[0].RootNode ) );
			
			IGraphicsBase firstMat = transinfo[0].BaseGraphics;
			string        targetID = null;
			// Builds the dialog label: the first ID, or "N/A" when it is empty. One item with a
			// parent gets "A (B)"; three items give "A を含む 計(3)".
			targetID = string.IsNullOrEmpty(firstMat.ID) ? "N/A" : firstMat.ID;
			if(transinfo.Count == 1){
				IIncludeChildGraphics graphicsIncludeChild = firstMat as IIncludeChildGraphics;
				if(graphicsIncludeChild != null){
					if( graphicsIncludeChild.Parent != null ){
						targetID = targetID + " (" + (graphicsIncludeChild.Parent as IGraphicsBase).ID + ")";
					}
				}
			}else{
				targetID = targetID + " を含む 計(" + transinfo.Count + ")";
			}
			
			// A hovered item counts only for same-root drags. With a different root, any highlight
			// is cleared and the empty-target path is taken.
			if(_ddeDragOverGraphics == null || differentRoot){
				if(_ddeDragOverGraphics != null){
					_ddeDragOverGraphics.IsBlink = false;
					_ddeDragOverGraphics = null;
				}
				if( ViewStyle != ViewStyleType.Normal ){
					return;
				}
				
				// e.X and e.Y are screen coordinates; they go to client pixels and then to canvas
				// units.
				Point droppostion = this.GetPointOnCanvas(
					this.pctScreen ,
					this.pctScreen.PointToClient(
						new Point(e.X ,e.Y)
					)
				);
				
				BusinessExtraListTargetEmptyDragDropSettings settings = new BusinessExtraListTargetEmptyDragDropSettings();
				
				// From another root only Paste is offered. Otherwise Paste is enabled by any
				// dragged item that can hold children, and items that cannot hold children change
				// neither flag.
				if(differentRoot){
					settings.EnablePaste  = true;
					settings.EnableMoveHere = false;
				}else{
					foreach( GraphicsDragAndDrop transinfoLine in transinfo ){
						IGraphicsBase draggedItemOne = transinfoLine.BaseGraphics;
						if(draggedItemOne != null){
							IIncludeChildGraphics draggedItemChild = draggedItemOne as IIncludeChildGraphics;
							if(draggedItemChild != null){
								
								settings.EnablePaste  = true;
								// The guard means MoveHere, once false, stays false for the rest
								// of the loop, so every container item must pass all checks. If
								// the settings object starts with it false, MoveHere is never
								// offered.
								if(settings.EnableMoveHere){
									
									// An item passes if it is not already a child of the current
									// node and has a ParentNode recorded in the drag data or
									// exactly one parent item. It must also not be the current
									// node itself, nor be found by ExistsNode searching from the
									// current node through its parent items.
									settings.EnableMoveHere = ((!_currentNode.ChildItems.Contains( draggedItemOne )) && (
										transinfoLine.ParentNode != null || draggedItemChild != null && draggedItemChild.ParentItems.Count.Equals(1)
									));
									if(settings.EnableMoveHere){
										if(settings.EnableMoveHere && _currentNode.Equals( draggedItemOne )){
											settings.EnableMoveHere = false;
										}
										if(settings.EnableMoveHere && GraphicsBaseList.ExistsNode( _currentNode ,draggedItemOne ,ParentOrChildItems.GetParentItems )){
											settings.EnableMoveHere = false;
										}
									}
								}
							}
						}
					}
				}
				
				
				// The settings object is handed to the dialog and read back through WhatDo after
				// OK. Cancel shows a warning and changes nothing.
				using (ExtraListTargetEmptyDragDropSettings dlg = new ExtraListTargetEmptyDragDropSettings(
					settings ,
					targetID + " を ここに"
				)){
					dlg.ShowDialog(this);
					if(dlg.DialogResult != DialogResult.OK){
						SetMessage( "アクションを取り止めました" ,MessageType.Warning );
						return;
					}
				}
				
				// For another root, the root object carried in the drag data is itself set to
				// 100x100 and placed under the current node. It is hooked for events, moved to the
				// drop point and selected, and this runs before the WhatDo switch.
				if(differentRoot){
					IIncludeChildGraphics working = transinfo[0].RootNode;
					GraphicsRectangle cloned = working as GraphicsRectangle;
					cloned.Width  = 100;
					cloned.Height = 100;
					
					int nextPriority = GraphicsBaseList.NextAvailablePriority( BusinessCommonResource.RootNode );
					// The root and all its descendants are shifted by one offset, so their
					// relative order is kept while the root lands on the next free priority. For
					// example, next 50 and root 10 give an offset of 40, so a child at 12 becomes
					// 52.
					int offsetPriority = nextPriority - cloned.Priority;
					cloned.Priority += offsetPriority;
					foreach( IGraphicsBase child in GraphicsBaseList.Items( working ) ){
						child.Priority += offsetPriority;
					}

					this._currentNode.ChildItems.Add( cloned , this._currentNode );
					HookIGraphicsEvents( cloned as IGraphicsBase );
					cloned.MoveTo( droppostion );
					cloned.Selected = true;
				}
				
				// Paste clones the non-null dragged graphics at the drop point. MoveHere pairs
				// each item with its parent, preferring the ParentNode from the drag data over the
				// item's own Parent.
				switch( settings.WhatDo ){
				default :
					break;
				case BusinessExtraListTargetEmptyDragDropSettings.SelectedType.Paste:{
					GraphicsBaseList graphicsList = new GraphicsBaseList();
					foreach( GraphicsDragAndDrop graphics in transinfo){
						if( graphics.BaseGraphics != null){
							graphicsList.Add( graphics.BaseGraphics );
						}
					}
					DoGraphicsPasteHere( graphicsList , droppostion );
					}
					break;
				case BusinessExtraListTargetEmptyDragDropSettings.SelectedType.MoveHere:{
					CopyGraphicsList graphicsList = new CopyGraphicsList();
					foreach( GraphicsDragAndDrop graphics in transinfo){
						if( graphics.BaseGraphics != null){
							IIncludeChildGraphics graphicsIncludeChild = graphics.BaseGraphics as IIncludeChildGraphics;
							IIncludeChildGraphics graphicsParent = graphics.ParentNode != null ? graphics.ParentNode : graphicsIncludeChild.Parent;
							graphicsList.Add( new CopyGraphics( graphics.BaseGraphics ,graphicsParent ) );
						}
					}
					DoGraphicsMoveHere( graphicsList , droppostion );
					}
					break;
				}
				
				return;
			}else{
				// Resolves the real drop target from the view style. Normal view uses the hovered
				// item itself, and OverlookBody uses its AllocatedGraphics plus the IsGroupBySoul
				// flag. OverlookSoul uses the first body of its soul.
				_ddeDragOverGraphics.IsBlink = false;
				IGraphicsBase target = _ddeDragOverGraphics;
				IGraphicsBase materialListGrq = null;
				
				bool cooperationSoul = false;
				switch( ViewStyle ){
				case ViewStyleType.Normal:
					materialListGrq = _ddeDragOverGraphics;
					cooperationSoul = false;
					break;
				case ViewStyleType.OverlookBody:
					materialListGrq = (_ddeDragOverGraphics as BusinessOverlookBody).AllocatedGraphics;
					cooperationSoul = (_ddeDragOverGraphics as BusinessOverlookBody).IsGroupBySoul;
					break;
				case ViewStyleType.OverlookSoul:
					BusinessOverlookSoul overlookSoul = _ddeDragOverGraphics as BusinessOverlookSoul;
					if(overlookSoul != null){
						materialListGrq = overlookSoul.Soul.FirstBody;
					}
					cooperationSoul = false;
					break;
				}
				_ddeDragOverGraphics = null;
				if(materialListGrq == null){
					return;
				}
				
				// Dropping a single item onto itself is skipped with a warning instead of opening
				// the dialog.
				if(transinfo.Count.Equals(1) && firstMat.Equals( materialListGrq )){
					SetMessage( "ドロップ処理をスキップ(※ドロップ元とドロップ先が同じ)" ,MessageType.Warning );
					return;
				}
				
				BusinessExtraListTargetExistDragDropSettings settings = new BusinessExtraListTargetExistDragDropSettings();
				
				SoulOfGraphicsList soulOfGraphics = transinfo.SoulList;
				SoulOfGraphicsList soulOfGraphicsMate = materialListGrq.Soul.SoulMateList.SoulList;
				
				// TwinSoul needs the dragged items to share exactly one soul, different from the
				// target's.
				settings.EnableTwinSoul = soulOfGraphics.Count.Equals(1) && !( materialListGrq.Soul.Equals( soulOfGraphics[0] ) );
				// The delegate returns true for a dragged soul missing from the target's soul-mate
				// list. SoulMate is therefore offered when at least one dragged soul is not yet a
				// mate.
				settings.EnableSoulMate = ( soulOfGraphics.Exists(delegate(SoulOfGraphics item)
				    {
				        foreach( SoulOfGraphics listedItem in soulOfGraphicsMate){
				        	if( listedItem.Equals( item ) ){
				        		return false;
				        	}
				        }
				        return true;
				    }) );

				
				// PasteStyle needs a single dragged item with a style. Move and Paste need a
				// target that can hold children.
				settings.EnablePasteStyle = transinfo.Count.Equals(1) && ( firstMat as IHaveGraphicsStyle ) != null;
				settings.EnableMove       = materialListGrq as IIncludeChildGraphics != null;
				settings.EnablePaste      = materialListGrq as IIncludeChildGraphics != null;
				
				
				string dropToID = string.IsNullOrEmpty(materialListGrq.ID) ? "N/A" : materialListGrq.ID;
				using (ExtraListTargetExistDragDropSettings dlg = new ExtraListTargetExistDragDropSettings(
					settings ,
					dropToID + " に対して" ,
					targetID + " の"
				)){
					dlg.ShowDialog(this);
					if(dlg.DialogResult != DialogResult.OK){
						SetMessage( "アクションを取り止めました" ,MessageType.Warning );
						return;
					}
				}
				
				switch( settings.WhatDo ){
				default :
					break;
				case BusinessExtraListTargetExistDragDropSettings.SelectedType.TwinSoul:
					GraphicsBaseList matListPar = new GraphicsBaseList();
					SoulOfGraphicsList soulPar = new SoulOfGraphicsList();
					// Normal and OverlookBody pass the target graphics in matListPar, while
					// OverlookSoul passes its soul in soulPar instead. cooperationSoul can only be
					// true from a soul-grouped OverlookBody.
					switch( ViewStyle ){
					case ViewStyleType.Normal:
						matListPar.Add( materialListGrq );
						break;
					case ViewStyleType.OverlookBody:
						matListPar.Add( materialListGrq );
						break;
					case ViewStyleType.OverlookSoul:
						soulPar.Add( materialListGrq.Soul );
					break;
					}
					DoTwinSoul(
						firstMat.Soul ,
						matListPar ,
						cooperationSoul ,
						soulPar
					);
					break;
				case BusinessExtraListTargetExistDragDropSettings.SelectedType.SoulMate:
					// Every dragged item with a soul becomes a COOPERATION soul mate of the
					// target's soul; items without a soul are skipped.
					foreach( GraphicsDragAndDrop graphics in transinfo){
						if( graphics.BaseGraphics != null){
							if( graphics.BaseGraphics.Soul != null ){
								materialListGrq.Soul.AddSoulMate( graphics.BaseGraphics.Soul ,SoulMateTypes.COOPERATION );
							}
						}
					}
					
					SetMessage( "SoulMateに設定しました" ,MessageType.Normal );
					break;
				case BusinessExtraListTargetExistDragDropSettings.SelectedType.PasteStyle:
					// The style goes onto target, the hovered item itself, which in overlook views
					// is the overlook item rather than materialListGrq.
					DoGraphicsPasteStyle(
						firstMat as IHaveGraphicsStyle ,
						new GraphicsBaseList( target )
					);
					break;
				case BusinessExtraListTargetExistDragDropSettings.SelectedType.Move:{
					CopyGraphicsList graphicsList = new CopyGraphicsList();
					foreach( GraphicsDragAndDrop graphics in transinfo){
						if( graphics.BaseGraphics != null){
							IIncludeChildGraphics graphicsIncludeChild = graphics.BaseGraphics as IIncludeChildGraphics;
							IIncludeChildGraphics graphicsParent = graphics.ParentNode != null ? graphics.ParentNode : graphicsIncludeChild.Parent;
							graphicsList.Add( new CopyGraphics( graphics.BaseGraphics ,graphicsParent ) );
						}
					}
					// Point.Empty makes the move, like the paste below, use automatic layout
					// inside the target instead of a drop point.
					DoGraphicsMoveHere(
						materialListGrq as IIncludeChildGraphics ,
						graphicsList ,
						Point.Empty
					);
					}
					break;
				case BusinessExtraListTargetExistDragDropSettings.SelectedType.Paste:{
					GraphicsBaseList graphicsList = new GraphicsBaseList();
					foreach( GraphicsDragAndDrop graphics in transinfo){
						if( graphics.BaseGraphics != null){
							graphicsList.Add( graphics.BaseGraphics );
						}
					}
					DoGraphicsPasteHere( materialListGrq as IIncludeChildGraphics ,graphicsList ,Point.Empty );
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Makes one 40x40 rectangle per dropped Wikipedia item. Each gets the item's ID, a frame
		/// colour from its page type and a URL link, and the batch is laid out in a grid to the
		/// right of existing children.
		/// </summary>
		private void DropWikipedia(DragEventArgs e)
		{
			WikipediaDragAndDropList transinfo = null;
			if( e.Data.GetDataPresent(typeof(WikipediaDragAndDropList)) ) {
				transinfo = e.Data.GetData(typeof(WikipediaDragAndDropList)) as WikipediaDragAndDropList;
			}
			if(transinfo == null){
				return;
			}
			
			if(transinfo.Count.Equals(0)){
				return;
			}
			
			WikipediaDragAndDrop firstMat = transinfo[0];
			string        targetID = null;
			targetID = string.IsNullOrEmpty(firstMat.ID) ? "N/A" : firstMat.ID;
			if(transinfo.Count > 1){
				targetID = targetID + " を含む 計(" + transinfo.Count + ")";
			}
			
			if(_ddeDragOverGraphics == null){
				if( ViewStyle != ViewStyleType.Normal ){
					return;
				}
				
				Point dropPositionCanvas = this.GetPointOnCanvas(
					this.pctScreen ,
					this.pctScreen.PointToClient(
						new Point(e.X ,e.Y)
					)
				);
				
				// Captured before the new rectangles are made, so the layout starts right of the
				// items that existed before the drop.
				Rectangle childsRectangle = this._currentNode.ChildItems.RectangleBeDrawnOn;
				
				this.Cursor = Cursors.WaitCursor;
				GraphicsBaseList graphicsList = new GraphicsBaseList();
				try{
					foreach( WikipediaDragAndDrop matCld in transinfo){
						// Created at the origin; LayoutGraphicsPosition sets the real positions
						// after the loop.
						BusinessFilerRectangle   g = new BusinessFilerRectangle( this._currentNode ,new Point( 0 ,0 ) ,40 ,40 );
						
						g.Priority = GraphicsBaseList.NextAvailablePriority( BusinessCommonResource.RootNode );
						g.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
						if(BusinessCommonResource.DefaultGraphicsStyle != null){
							BusinessCommonResource.DefaultGraphicsStyle.AssignStyle( g );
						}
						
						g.ID              = matCld.ID;
						g.DisplayLongDirectoryName = false;
						// The page-type attribute always sets the inside colour, but it is only
						// added to Attributes for "Category" pages.
						if(!string.IsNullOrEmpty(matCld.WikiPageType)){
							GraphicsAttribute attrFrame = GraphicsAttribute.GetWikiPageTypeGraphicsAttribute( matCld.WikiPageType );
							if(matCld.WikiPageType.Equals("Category")){
								g.Attributes.Add( attrFrame );
							}
							g.InsideFrameColor  = attrFrame.BackColor;
						}
						
						if(!string.IsNullOrEmpty(matCld.Url)){
							// The link text is "ID - Wikipedia", or "ID (Category) - Wikipedia"
							// for category pages.
							string displayName = (
								"Category".Equals(matCld.WikiPageType) ? matCld.ID + " (Category) - Wikipedia" : matCld.ID + " - Wikipedia"
							);
							LinkTo link = LinkToList.GetLinkTo(
								BusinessCommonResource.RootNode ,
								LinkType.LinkToUrl ,
								matCld.Url ,
								displayName
							);
							g.LinkedItems.AddWithInDuplicateCheck( link );
						}
						
						// Searches from the root for souls matching the new item's soul; if any is
						// found, the first replaces it.
						SoulOfGraphicsList soulList = GraphicsBaseList.FindAllSoulListByID( BusinessCommonResource.RootNode ,g.Soul );
						if(soulList.Count > 0){
							g.Soul = soulList[0];
						}
						
						HookIGraphicsEvents( g );
						
						graphicsList.Add( g );
					}
					
					GraphicsBaseList.SetSelected( _currentNode ,false ,false );
					graphicsList.SetSelected( true );
					
					// Width and height are the canvas client size divided by the
					// 100-to-_canvasRate coefficient. The layout area thus spans one screen in
					// canvas units, starting at the existing children's right edge and y = 40.
					TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(
						new SizeF( 100 ,100 ) ,
						new SizeF( _canvasRate ,_canvasRate )
					);
					RectangleF startForLayoutArea = new RectangleF();
					startForLayoutArea.Location = new PointF( childsRectangle.Right ,40 );
					startForLayoutArea.Width  = (int)(this.pctScreen.ClientSize.Width  / coefficient.X);
					startForLayoutArea.Height = (int)(this.pctScreen.ClientSize.Height / coefficient.Y);
					graphicsList.LayoutGraphicsPosition( Rectangle.Truncate( startForLayoutArea )
					                                    ,true ,0 ,10 ,10 );
					
				}finally{
					this.Cursor = Cursors.Default;
				}
				
				// The scroll bar maxima are reset to the client size minus one before
				// SetValueOfScrollBar. The view then centres on the middle of the new items'
				// bounding rectangle.
				hScrollBar1.Maximum = this.pctScreen.ClientSize.Width  - 1;
				vScrollBar1.Maximum = this.pctScreen.ClientSize.Height - 1;
				SetValueOfScrollBar();
				SetCenterScreen( GraphicsUtil.GetCenterOfGravityRectangle( graphicsList.RectangleBeDrawnOn ) );
				
				this.pctScreen.Invalidate();
				
				SetMessage( "Wikipediaダイバーから取り込みました(" + graphicsList.Count + ")" ,MessageType.Normal );
				
			}else{
				// Resolves the target as DropGraphics does. The new rectangles are created only if
				// that target can hold children.
				_ddeDragOverGraphics.IsBlink = false;
				IGraphicsBase target = null;
				switch( ViewStyle ){
				case ViewStyleType.Normal:
					target = _ddeDragOverGraphics;
					break;
				case ViewStyleType.OverlookBody:
					target = (_ddeDragOverGraphics as BusinessOverlookBody).AllocatedGraphics;
					bool cooperationSoul = (_ddeDragOverGraphics as BusinessOverlookBody).IsGroupBySoul;
					break;
				case ViewStyleType.OverlookSoul:
					BusinessOverlookSoul overlookSoul = _ddeDragOverGraphics as BusinessOverlookSoul;
					if(overlookSoul != null){
						target = overlookSoul.Soul.FirstBody;
					}
					break;
				}
				_ddeDragOverGraphics = null;
				if(target == null){
					return;
				}

				IIncludeChildGraphics targetInChild = target as IIncludeChildGraphics;
				if(targetInChild == null){
					return;
				}
				
				// Items go into the target node, so its children's bounds, not the current node's,
				// set the layout start.
				Rectangle childsRectangle = targetInChild.ChildItems.RectangleBeDrawnOn;
				
				this.Cursor = Cursors.WaitCursor;
				
				GraphicsBaseList graphicsList = new GraphicsBaseList();
				try{
					foreach( WikipediaDragAndDrop matCld in transinfo){
						BusinessFilerRectangle   g = new BusinessFilerRectangle( targetInChild ,new Point( 0 ,0 ) ,40 ,40 );
						
						g.Priority = GraphicsBaseList.NextAvailablePriority( BusinessCommonResource.RootNode );
						g.DisplayPriority = BusinessCommonResource.IsDisplayZOrder;
						if(BusinessCommonResource.DefaultGraphicsStyle != null){
							BusinessCommonResource.DefaultGraphicsStyle.AssignStyle( g );
						}
						
						g.ID              = matCld.ID;
						g.DisplayLongDirectoryName = false;
						if(!string.IsNullOrEmpty(matCld.WikiPageType)){
							GraphicsAttribute attrFrame = GraphicsAttribute.GetWikiPageTypeGraphicsAttribute( matCld.WikiPageType );
							if(matCld.WikiPageType.Equals("Category")){
								g.Attributes.Add( attrFrame );
							}
							g.InsideFrameColor  = attrFrame.BackColor;
						}
						
						if(!string.IsNullOrEmpty(matCld.Url)){
							string displayName = (
								"Category".Equals(matCld.WikiPageType) ? matCld.ID + " (Category) - Wikipedia" : matCld.ID + " - Wikipedia"
							);
							LinkTo link = LinkToList.GetLinkTo(
								BusinessCommonResource.RootNode ,
								LinkType.LinkToUrl ,
								matCld.Url ,
								displayName
							);
							g.LinkedItems.AddWithInDuplicateCheck( link );
						}
						
						SoulOfGraphicsList soulList = GraphicsBaseList.FindAllSoulListByID( BusinessCommonResource.RootNode ,g.Soul );
						if(soulList.Count > 0){
							g.Soul = soulList[0];
						}
						
						graphicsList.Add( g );
					}
					
					// Only the target's children are deselected; the new items are then selected
					// there.
					GraphicsBaseList.SetSelected( targetInChild ,false ,false );
					graphicsList.SetSelected( true );
					
					TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(
						new SizeF( 100 ,100 ) ,
						new SizeF( _canvasRate ,_canvasRate )
					);
					RectangleF startForLayoutArea = new RectangleF();
					startForLayoutArea.Location = new PointF( childsRectangle.Right ,40 );
					startForLayoutArea.Width  = (int)(this.pctScreen.ClientSize.Width  / coefficient.X);
					startForLayoutArea.Height = (int)(this.pctScreen.ClientSize.Height / coefficient.Y);
					graphicsList.LayoutGraphicsPosition( Rectangle.Truncate( startForLayoutArea )
					                                    ,true ,0 ,10 ,10 );
					
				}finally{
					this.Cursor = Cursors.Default;
				}
				
				this.pctScreen.Invalidate();
				
				SetMessage( "Wikipediaダイバーから取り込みました(" + graphicsList.Count + ")" ,MessageType.Normal );
			}
		}
		
		/// <summary>
		/// Maps the current mouse position to canvas units. Scroll values are added in pixels, then
		/// scaled by the _canvasRate-to-100 coefficient and truncated to int. A mouse outside the
		/// canvas, when the flag is true, is replaced by the centre of the client area.
		/// </summary>
		private Point GetPointOnCanvas( Control canvas ,bool getCenterPositionWhenOutSide)
		{
			Point position = Control.MousePosition;
			Point canvasClient = canvas.PointToClient( position );
			Rectangle canvasRectForScreen = canvas.ClientRectangle;
			bool isOnCanvas = canvasRectForScreen.Contains( canvasClient );
			if(isOnCanvas || !getCenterPositionWhenOutSide){
				canvasClient.X += this.hScrollBar1.Value;
				canvasClient.Y += this.vScrollBar1.Value;
				
				TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient( new SizeF( _canvasRate ,_canvasRate ) ,new SizeF( 100 ,100 ) );
				int X = (int)(canvasClient.X * coefficient.X);
				int Y = (int)(canvasClient.Y * coefficient.Y);
				return new Point(X ,Y);
			}
			
			Size csize = canvas.ClientSize;
			canvasClient.X = csize.Width / 2;
			canvasClient.Y = csize.Height / 2;
			
			canvasClient.X += this.hScrollBar1.Value;
			canvasClient.Y += this.vScrollBar1.Value;
			
			TwoDimensionCoefficient coefficient2 = GraphicsUtil.GetTwoDimensionCoefficient( new SizeF( _canvasRate ,_canvasRate ) ,new SizeF( 100 ,100 ) );
			int X2 = (int)(canvasClient.X * coefficient2.X);
			int Y2 = (int)(canvasClient.Y * coefficient2.Y);
			return new Point(X2 ,Y2);
		}
		/// <summary>
		/// Same scroll-and-scale conversion for a given client point, with no check that it lies on
		/// the canvas.
		/// </summary>
		private Point GetPointOnCanvas( Control canvas ,Point pos )
		{
			Point position     = pos;
			int canvasPositionX = 0;
			int canvasPositionY = 0;
			
			position.X += this.hScrollBar1.Value;
			position.Y += this.vScrollBar1.Value;
			
			TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient( new SizeF( _canvasRate ,_canvasRate ) ,new SizeF( 100 ,100 ) );
			canvasPositionX = (int)(position.X * coefficient.X);
			canvasPositionY = (int)(position.Y * coefficient.Y);
			
			return new Point( canvasPositionX ,canvasPositionY );
		}
		
		/// <summary>
		/// ViewStyle is set before ChangeCurrentNode, and scroll bars are updated afterwards. The
		/// view then centres on the first selected child of the new node, if there is one.
		/// </summary>
		private void ChangeToNormalView( IIncludeChildGraphics moveToNode ,bool addHistory ,bool doCallBack)
		{
			this.ViewStyle = ViewStyleType.Normal;
			
			ChangeCurrentNode( moveToNode ,addHistory ,doCallBack );
			
			this.SetValueOfScrollBar();

			GraphicsBaseList graphicsList = this._currentNode.ChildItems.SelectedItems();
			if(graphicsList.Count > 0){
				this.SetCenterScreen( graphicsList[0] );
			}
		}
		/// <summary>
		/// Cycles Normal to OverlookBody to OverlookSoul and back through the Return handler,
		/// calling the menu handlers with null arguments. Focus then goes back to the canvas.
		/// </summary>
		private void btnChangeView_Click(object sender, EventArgs e)
		{
			switch( this.ViewStyle){
			case ViewStyleType.Normal:
				toolStripMenuItemOverlookViewBody_Click( null ,null );
				break;
			case ViewStyleType.OverlookBody:
				toolStripMenuItemOverlookViewSoul_Click( null ,null );
				break;
			case ViewStyleType.OverlookSoul:
					toolStripMenuItemReturn_Click( null ,null );
				break;
			}

			this.pctScreen.Focus();
		}
		
		/// <summary>
		/// Pastes into the current node at the mouse position, or at the canvas centre if the mouse
		/// is outside.
		/// </summary>
		private GraphicsBaseList DoGraphicsPasteHere( GraphicsBaseList targetList )
		{
			return DoGraphicsPasteHere( this._currentNode ,targetList ,GetPointOnCanvas( this.pctScreen ,true) );
		}
		private GraphicsBaseList DoGraphicsPasteHere( GraphicsBaseList targetList ,Point pos )
		{
			return DoGraphicsPasteHere( this._currentNode ,targetList ,pos );
		}
		/// <summary>
		/// Clones each item through ICloneable and gives it a fresh priority from the root. It then
		/// adds the clone to pasteToNode and returns the clones. An empty list shows a warning and
		/// returns an empty list.
		/// </summary>
		private GraphicsBaseList DoGraphicsPasteHere( IIncludeChildGraphics pasteToNode ,GraphicsBaseList targetList ,Point pos )
		{
			this.SetMessage( "" , MessageType.Normal );

			GraphicsBaseList pasted = new GraphicsBaseList();
			
			if( targetList.Count.Equals(0) ){
				this.SetMessage( "貼り付け対象がありません" ,MessageType.Warning );
				return pasted;
			}
			
			// Read before the clones are added, so automatic layout starts right of the node's
			// existing children.
			Rectangle childsRectangle = pasteToNode.ChildItems.RectangleBeDrawnOn;
			
			foreach( IGraphicsBase targetOne in targetList ){
				IGraphicsBase cloned = (targetOne as ICloneable).Clone() as IGraphicsBase;
				cloned.Priority = GraphicsBaseList.NextAvailablePriority( BusinessCommonResource.RootNode );
				
				pasteToNode.ChildItems.Add( cloned , pasteToNode );
				
				// Event hooks are attached only when pasting into the displayed node.
				if( pasteToNode.Equals( _currentNode )){
					HookIGraphicsEvents( cloned );
				}
				
				pasted.Add( cloned );
			}
			
			GraphicsBaseList.SetSelected( pasteToNode ,false ,false );
			pasted.SetSelected( true );

			// Point.Empty selects automatic layout, so a drop exactly at canvas (0,0) is laid out
			// automatically as well.
			if( pos.Equals( Point.Empty ) ){
				TwoDimensionCoefficient coefficient = GraphicsUtil.GetTwoDimensionCoefficient(
					new SizeF( 100 ,100 ) ,
					new SizeF( _canvasRate ,_canvasRate )
				);
				RectangleF startForLayoutArea = new RectangleF();
				startForLayoutArea.Location = new PointF( childsRectangle.Right ,40 );
				Size screen = this.pctScreen.ClientSize;
				startForLayoutArea.Width  = (int)(screen.Width  / coefficient.X);
				startForLayoutArea.Height = (int)(this.pctScreen.ClientSize.Height / coefficient.Y);
				pasted.LayoutGraphicsPosition(
					Rectangle.Truncate( startForLayoutArea ) ,
					true ,0 ,10 ,10
				);
			}else{
				// Each clone gets the offset from the originals' bounding top-left to pos, so the
				// group keeps its arrangement. For example, originals bounded at (30,20) with pos
				// (100,80) give (70,60).
				Rectangle trect = targetList.Rectangle;
				int offsetX = pos.X - trect.Left;
				int offsetY = pos.Y - trect.Top;
				
				foreach( IGraphicsBase graphics in pasted ){
					graphics.MoveTo( offsetX ,offsetY );
				}
			}
			
			
			this.pctScreen.Invalidate();
			
			this.SetMessage( "貼り付けました(" + pasted.Count + ")" ,MessageType.Normal );

			return pasted;
		}
		
		/// <summary>
		/// Moves into the current node at the mouse position, or at the canvas centre if the mouse
		/// is off-canvas.
		/// </summary>
		private GraphicsBaseList DoGraphicsMoveHere( CopyGraphicsList targetList )
		{
			return DoGraphicsMoveHere( this._currentNode ,targetList ,GetPointOnCanvas( this.pctScreen ,true) );
		}
		/// <summary>
		/// Moves into the current node at the given canvas point.
		/// </summary>
		private GraphicsBaseList DoGraphicsMoveHere( CopyGraphicsList targetList ,Point pos )
		{
			return DoGraphicsMoveHere( this._currentNode ,targetList ,pos );
		}
	}
}
