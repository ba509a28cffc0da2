/*
 * Draws 3D movable objects as 2D shapes projected onto one axis plane (XY, XZ or YZ), and lets the
 * user pan, zoom, select, drag, resize and delete them. A 3D point reaches the screen in two
 * steps: GetProjectionPoint picks and signs two coordinates, then GetScreenCoordinates and
 * ApplyZoom place the result relative to the origin point p0, scaled by zoom around p0. GetVector3
 * runs the same steps backwards. The nested collection holds the view objects and a table of the
 * elements they edit, and its add and remove events let the view wire each object's handlers,
 * colour, position and size. Edits made on screen flow back through the Move, Resized and Changed
 * handlers into 3D Location, Scale and the element, while the updateLocations, updateSize and
 * selecting flags stop those writes from looping back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;

using System.Windows.Forms;
using Math3D;
using PelbeVex.DemoSystem.Core.Elements;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView
{
	public class ProyectionView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Guards against re-entry: while updateLocations is set, the Move and LocationChanged
		/// handlers and SetProjectionPoint do nothing. updateSize does the same for the Resized and
		/// ScaleChanged handlers, and selecting stops SelectedChanged from re-running SelectObject.
		/// </summary>
		private bool updateLocations;
        private bool updateSize;
        private bool selecting;
		/// <summary>
		/// Last key state seen by KeyDown or KeyUp, passed to objects in mouse-move events so they
		/// can read held keys.
		/// </summary>
		private Keys keyData;

		/// <summary>
		/// Palette used when RandomForeColors is on; lastForeColor is the next index, and it wraps
		/// back to 0 after the ninth colour.
		/// </summary>
		private Color[] foreColors = new Color[] {Color.Red, Color.Blue, Color.Green, Color.Black, Color.Aquamarine, Color.Brown, Color.Coral, Color.Orange, Color.White};
		private int lastForeColor;

		/// <summary>
		/// Object grabbed by the last MouseDown. It keeps receiving move, wheel and up events even
		/// after the pointer leaves it, and MouseUp clears it.
		/// </summary>
		private ProjectionViewObject movingObject;
		/// <summary>
		/// Screen position of the 3D origin, which every projected position is measured from.
		/// Panning, the C key, resizing and CenterViewInObject move it.
		/// </summary>
		private Point p0;
		private bool toolTipShowed;
		/// <summary>
		/// Screen pixels per world unit; the + and - keys step it.
		/// </summary>
		private float zoom = 1.0f;

         /// <summary>
         /// ControlAdding is raised on a right-click over empty space, with a null object and the
         /// clicked 3D point. ControlAdded and ControlRemoved pass on the collection's add and
         /// remove events.
         /// </summary>
         public event EventHandler<ProjectionViewArgs> ControlAdding, 
                                                       ControlAdded,
                                                       ControlRemoved;

		/// <summary>
		/// Returning false keeps keys such as Tab from being used for focus navigation, so they
		/// reach ProyectionView_KeyDown.
		/// </summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			return false;
		}

        /// <summary>
        /// Ordered list of view objects, which also sets the paint order, plus a Hashtable of the
        /// elements they edit, keyed by element Id.
        /// </summary>
        public class ProjectionViewObjectCollection : System.Collections.CollectionBase
        {
            //Hashstore that stores the deserialized elements referenced in the projectionViewObject with the same keys
            private Hashtable elements = new Hashtable();
            private Axes axes;
            
            internal int IndexOf(ProjectionViewObject ctrl)
            {
                return List.IndexOf(ctrl);
            }
            public ProjectionViewObject this[int index]
            {
                get
                {
                    return (ProjectionViewObject)this.List[index];
                }
            }

            /// <summary>
            /// Raises AddedPreviewObject after the object is in the list, so handlers see a Count
            /// that already includes it.
            /// </summary>
            public void Add(ProjectionViewObject obj)
            {
                this.List.Add(obj);
                if (AddedPreviewObject != null)
                {
                    AddedPreviewObject(this, new ProjectionViewArgs(obj));
                }
            }

            public event EventHandler<ProjectionViewArgs> AddedPreviewObject, 
                                                          RemovedPreviewObject;

            /// <summary>
            /// Adds the objects without raising AddedPreviewObject, so the view wires no handlers,
            /// colour, position or size for them.
            /// </summary>
            internal void AddRange(ProjectionViewObject[]  control)
            {
                foreach (ProjectionViewObject ctrl in control)
                    this.List.Add(ctrl);
            }

            public Axes Axes
            {
                get { return axes; }
                set { axes = value; }
            }

            #region Preview Management

            /// <summary>
            /// Builds the editor for the element's type, records the element under its Id, copies
            /// the element's values into the editor and subscribes so later editor changes are
            /// written back. Hashtable.Add throws on a duplicate Id, before the editor joins the
            /// list.
            /// </summary>
            public ProjectionViewObject Add(MovableElement elm)
            {
                ProjectionViewObject previewObj = CreateEditor(elm);
                if (previewObj != null)
                {
                    elements.Add(elm.Id, elm);

                    previewObj.Axes = this.axes;
                    if (previewObj != null)
                        previewObj.SetPropertiesFrom(elm);

                    Add(previewObj);
                    previewObj.Changed += new EventHandler(PreviewObject_Changed);
                    return previewObj;
                }
                else
                    return null;
            }

            public Elements.Element GetElement(string id)
            {
                return elements[id] as Elements.Element;
            }

            /// <summary>
            /// The element's class, or a base class since inherit is true, must carry
            /// ProjectionViewEditorAttribute. Its Type string must resolve through Type.GetType to
            /// a type with a public parameterless constructor. An element without the attribute
            /// throws ArgumentException.
            /// </summary>
            private ProjectionViewObject CreateEditor(MovableElement elm)
            {
                Type t = elm.GetType();
                object[] objs = t.GetCustomAttributes(typeof(ProjectionViewEditorAttribute), true);

                if (objs.Length == 0)
                {
                    throw new ArgumentException(string.Format("The element {0} don't have ProjectionViewEditorAttribute", elm.Id));
                }

                Type type = Type.GetType((objs[0] as ProjectionViewEditorAttribute).Type);

                ConstructorInfo ci = type.GetConstructor(new Type[] { });
                ProjectionViewObject obj = (ProjectionViewObject)ci.Invoke(new Object[] { });

                return obj;
            }

            /// <summary>
            /// Looks the element up by the editor's Id, so write-back happens only when that Id
            /// equals the element Id used in Add. A missing entry yields null and nothing is
            /// written.
            /// </summary>
            private void PreviewObject_Changed(object sender, EventArgs e)
            {
                ProjectionViewObject previewObject = sender as ProjectionViewObject;
                MovableElement elm = (MovableElement)elements[previewObject.Id];
                if (elm != null)
                {
                    previewObject.SetPropertiesTo(elm);
                }
            }
            #endregion

            /// <summary>
            /// RemovedPreviewObject fires only if the object was in the list; the element entry
            /// under its Id is dropped either way.
            /// </summary>
            public void Remove(ProjectionViewObject obj)
            {
                bool added = false;
                if (List.Contains(obj))
                    added = true;

                List.Remove(obj);
                elements.Remove(obj.Id);

                if (added && RemovedPreviewObject != null)
                {
                    RemovedPreviewObject(this, new ProjectionViewArgs(obj));
                }
            }

            /// <summary>
            /// Removes only the first object with this id, through CollectionBase.RemoveAt. That
            /// raises no RemovedPreviewObject, so the view's ControlRemoved is not raised for it.
            /// </summary>
            public void Remove(string id)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    if (this[i].Id == id)
                    {
                        RemoveAt(i);
                        break;
                    }
                }
                elements.Remove(id);
            }

            public ProjectionViewObject GetById(string id)
            {
                foreach (ProjectionViewObject p in List)
                {
                    if (p.Id == id)
                        return p;
                }
                return null;
            }

            /// <summary>
            /// newIndex counts positions after the removal, so passing Count - 1 moves the object
            /// to the end.
            /// </summary>
            internal void Move(int actualIndex, int newIndex)
            {
                ProjectionViewObject part = this[actualIndex] as ProjectionViewObject;

                List.RemoveAt(actualIndex);
                List.Insert(newIndex, part);

            }

            internal void Move(ProjectionViewObject obj, int newIndex)
            {
                int actualIndex = List.IndexOf(obj);
                Move(actualIndex, newIndex);
            }

            /// <summary>
            /// CollectionBase.Clear calls this hook, so clearing the list also empties the element
            /// table; no RemovedPreviewObject is raised.
            /// </summary>
            protected override void OnClear()
            {
                base.OnClear ();

                elements.Clear();
            }
        }

        /// <summary>
        /// Event data: the affected object, and for ControlAdding the 3D point under the click,
        /// with the object null.
        /// </summary>
        public class ProjectionViewArgs : EventArgs
        {
            private ProjectionViewObject projectionViewObject;
            private Vector3 location;

            public ProjectionViewObject ProjectionViewObject
            {
                get
                {
                    return projectionViewObject;
                }
                set
                {
                    projectionViewObject = value;
                }
            }

            public Vector3 Location
            {
                get
                {
                    return location;
                }
                set
                {
                    location = value;
                }
            }

            public ProjectionViewArgs(ProjectionViewObject obj)
            {
                projectionViewObject = obj;
            }
        }

        private ProjectionViewObjectCollection controls;
        public ProjectionViewObjectCollection Controls
        {
            get
            {
                return controls;
            }
        }

         private bool randomForeColors = false;
         public bool RandomForeColors
         {
             get 
             {
                 return randomForeColors;
             }
             set
             {
                randomForeColors = value;
             }
         }

         public int Count
         {
             get
             {
                 return Controls.Count;
             }
         }

         private Color centerIndicatorColor;
         public Color CenterIndicatorColor
         {
             get 
             {
                 return centerIndicatorColor;
             }
             set 
             { 
                 centerIndicatorColor = value; 
             }
         }

         private Color selectedForeColor;
         [System.ComponentModel.DefaultValue(typeof(Color), "Color.Red")]
         public Color SelectedForeColor
         {
             get
             {
                 return selectedForeColor;
             }
             set
             {
                 selectedForeColor = value;
             }
         }

         private Point initialMouseDown = Point.Empty;

         private Axes axes;
         public Axes Axes
         {
             get
             {
                 return axes;
             }
             // Also passes the plane to the collection, so editors built later by
             // Add(MovableElement) start on it.
             set
             {
                 axes = value;
                 controls.Axes = value;
             }
         }

		public ProyectionView()
		{
			// The collection comes first: laying out the designer's controls can already resize
			// the view, and SizeChanged walks the collection.
			controls = new ProjectionViewObjectCollection();
			InitializeComponent();

			this.MouseWheel += new MouseEventHandler(ProyectionView_MouseWheel);

            // p0 starts at (0,0); ProjectionView_SizeChanged centres it when the view is resized.
            this.axes = Axes.XY;
			p0.X = 0;
			p0.Y = 0;

			controls.AddedPreviewObject += new EventHandler<ProjectionViewArgs>(AddedProjectionObject);
			controls.RemovedPreviewObject += new EventHandler<ProjectionViewArgs>(RemovedProjectionObject);

			// Double buffering, with all painting done in WM_PAINT, avoids flicker when panning
			// and dragging redraw the whole view.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer,true);
            
        }

        /// <summary>
        /// Runs for each object added through the collection's Add. It subscribes to the object's
        /// events, applies the selected colour, the plane and an optional palette colour, raises
        /// ControlAdded, and then places and sizes the object on screen.
        /// </summary>
        private void AddedProjectionObject(object sender, ProjectionViewArgs e)
		{
			e.ProjectionViewObject.Move += new EventHandler(ProjectionViewObject_Move);
			e.ProjectionViewObject.LocationChanged += new EventHandler(ProjectionViewObject_LocationChanged);
			e.ProjectionViewObject.SelectedChanged += new EventHandler(ProjectionViewObject_SelectedChanged);
			e.ProjectionViewObject.Changed += new EventHandler(ProjectionViewObject_Changed);
			e.ProjectionViewObject.Resized += new EventHandler(ProjectionViewObject_Resized);
			e.ProjectionViewObject.ScaleChanged +=new EventHandler(ProjectionViewObject_ScaleChanged);
			e.ProjectionViewObject.SelectedForeColor = selectedForeColor;

			e.ProjectionViewObject.Axes = axes;

			if(randomForeColors)
			{
				// Count already includes the new object, so 1 means it is the first and the
				// palette restarts at Red.
				if(controls.Count == 1)
				{
					lastForeColor = 0;
				}
				
				e.ProjectionViewObject.ForeColor = foreColors[lastForeColor];
				lastForeColor++;
				if(lastForeColor > foreColors.Length - 1)
				{
					lastForeColor = 0;
				}
			}
			
			if(ControlAdded != null)
			{
				ControlAdded(this, e);
			}

			// Positioning runs after ControlAdded, so a handler can still change the object's
			// Location or Scale before it is first projected.
			UpdateLocation(e.ProjectionViewObject);
			UpdateSize(e.ProjectionViewObject);
		}

		private void ProjectionViewObject_ScaleChanged(object sender, EventArgs e)
		{
			if(!updateSize)
			{
				ProjectionViewObject obj = sender as ProjectionViewObject;
				UpdateSize(obj);
			}
		}

		private void ProjectionViewObject_Changed(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A resize made on screen is turned back into Scale; this is skipped while UpdateSizes is
		/// pushing sizes out.
		/// </summary>
		private void ProjectionViewObject_Resized(object sender, EventArgs e)
		{
			if(!updateSize)
			{
				ProjectionViewObject obj = sender as ProjectionViewObject;
				SetProjectionSize(obj, obj.ProjectionSize);
			}
		}

		/// <summary>
		/// Setting Selected on an object from outside goes through SelectObject so the others are
		/// deselected. This is skipped while SelectObject is itself setting the flags.
		/// </summary>
		private void ProjectionViewObject_SelectedChanged(object sender, EventArgs e)
		{
			if(!selecting)
			{
				SelectObject(sender as ProjectionViewObject);
			}
			
		}

		#region Calculo metodos auxiliares

		private void UpdateLocations()
		{
			updateLocations = true;

			foreach(ProjectionViewObject obj in Controls)
			{
				UpdateLocation(obj);
			}

			this.Invalidate();

			updateLocations = false;
		}

		/// <summary>
		/// Example on XY with p0 (100,100) and zoom 2: Location (10,5,0) projects to (-10,5),
		/// GetScreenCoordinates gives (110,95), and ApplyZoom doubles its offset from p0 to reach
		/// (120,90). So x grows rightwards and y upwards.
		/// </summary>
		private void UpdateLocation(ProjectionViewObject obj)
		{
			Point p = GetProjectionPoint(obj.Location);
			p = GetScreenCoordinates(p.X,p.Y);

			obj.ProjectionLocation = p;

		}

		private void UpdateSizes()
		{
			updateSize = true;

			foreach(ProjectionViewObject obj in Controls)
			{
				UpdateSize(obj);
			}

			this.Invalidate();

			updateSize = false;
		}

		/// <summary>
		/// Example: Size (10,5,2), Scale (2,1,1), zoom 2, plane XY. 10*2 by 5*1 gives 20x5, and
		/// zoom makes it 40x10.
		/// </summary>
		private void UpdateSize(ProjectionViewObject obj)
		{
			Point p = Scalar(new Point(GetProjectionObjectSize(obj)));
			obj.ProjectionSize = new Size(p);

			this.Invalidate();
		}

		/// <summary>
		/// The object was moved on screen, so its new screen point is converted back into a 3D
		/// Location.
		/// </summary>
		private void ProjectionViewObject_Move(object sender, EventArgs e)
		{
			if(!updateLocations)
			{
				ProjectionViewObject obj = sender as ProjectionViewObject;
				SetProjectionPoint(obj, obj.ProjectionLocation);
			}
		}

		private void ProjectionViewObject_LocationChanged(object sender, EventArgs e)
		{
			if(!updateLocations)
			{
				ProjectionViewObject obj = sender as ProjectionViewObject;
				UpdateLocation(obj);
				this.Invalidate();

			}
			
		}

		private void RemovedProjectionObject(object sender, ProjectionViewArgs e)
		{
			if(ControlRemoved != null)
			{
				ControlRemoved(this,e);
			}
		}

		#endregion

		#region Delegados Eventos
		/// <summary>
		/// The wheel goes to the object under the pointer, or else to the object being dragged; the
		/// view itself does not zoom on the wheel.
		/// </summary>
		private void ProyectionView_MouseWheel(object sender, MouseEventArgs e)
		{
			ProjectionViewObject obj = GetProjectionObject(new Point(e.X, e.Y));
			if(obj != null)
			{
				obj.OnMouseWheel(this, new MouseProjectionEventArgs(e, this.Cursor));
				this.Invalidate();
			}
			else
			{
				if(movingObject != null)
				{
					movingObject.OnMouseWheel(this, new MouseProjectionEventArgs(e, this.Cursor));
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// A hit starts a drag: the object gets the event and may set the cursor, then becomes
		/// movingObject and is selected. The early return leaves initialMouseDown unchanged.
		/// </summary>
		private void ProjectionView_MouseDown(object sender, MouseEventArgs e)
		{
		    Point p = new Point(e.X,e.Y);
            ProjectionViewObject obj = GetProjectionObject(p);

			movingObject = null;
			if(obj != null)
			{
				MouseProjectionEventArgs me = new MouseProjectionEventArgs(e, this.Cursor);
				obj.OnMouseDown(this, me);

				this.Cursor = me.Cursor;

				movingObject = obj;

				SelectObject(obj);
				return;
			}
            else if(obj == null && e.Button == MouseButtons.Right && ControlAdding != null)
            {
                ProjectionViewObject viewObject = null;  //Create none Controller
                ProjectionViewArgs args = new ProjectionViewArgs(viewObject);
                args.Location = GetVector3(p);
                ControlAdding(this, args);
            }

			// Anchor for panning in ProjectionView_MouseMove.
			initialMouseDown = new Point(e.X, e.Y);
			this.Refresh();
		}

		private void ProjectionView_MouseUp(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			ProjectionViewObject obj = GetProjectionObject(p);
			if(obj != null)
			{
				OnMouseUpProjectionObject(sender, e, obj);
			}
			else if(movingObject != null)
			{
				OnMouseUpProjectionObject(sender, e, movingObject);
			}

			movingObject = null;
			this.Cursor = Cursors.Arrow;
		}

		/// <summary>
		/// The object may change me.Cursor, and the view adopts whatever cursor it leaves there.
		/// </summary>
		private void OnMouseUpProjectionObject(object sender, MouseEventArgs e, ProjectionViewObject pvo)
		{
			MouseProjectionEventArgs me = new MouseProjectionEventArgs(e, this.Cursor);
			pvo.OnMouseUp(sender, me);
			this.Cursor = me.Cursor;
		}

		private void ProjectionView_MouseMove(object sender, MouseEventArgs e)
		{
			Point p = new Point(e.X,e.Y);
			ProjectionViewObject obj = GetProjectionObject(p);

			if(movingObject != null || obj != null)
			{
				this.Cursor = Cursors.Hand;
			}
			else
			{
				this.Cursor = Cursors.Arrow;
			}

			// The tooltip is shown once on entering an object and hidden once the pointer is over
			// empty space or a drag is under way. toolTipShowed keeps it from being re-shown on
			// every move.
			if(obj != null && movingObject == null)
			{
				if(!toolTipShowed)
				{
					toolTipShowed = true;
					toolTip.IsBalloon = true;
					toolTip.Show(obj.ToString(), this, e.X + 15, e.Y);
				}
			}
			else if(toolTipShowed)
			{
				toolTipShowed = false;
				toolTip.Hide(this);
			}

			// The dragged object takes precedence over one that is merely under the pointer.
			if(movingObject != null)
			{
				OnMouseMoveProjectionObject(e, movingObject);
			}
			else if(obj != null)
			{
				OnMouseMoveProjectionObject(e, obj);
			}
			
			// A left-drag over empty space pans: p0 moves by the pointer's step since the last
			// event, and every object is re-projected. For example, a move from (120,80) to
			// (125,78) shifts p0 by (5,-2).
			if(e.Button == MouseButtons.Left && obj == null && movingObject == null)
			{
				Point m = new Point(e.X - initialMouseDown.X, e.Y - initialMouseDown.Y);
				
				p0.X += m.X;
				p0.Y += m.Y;

				initialMouseDown = new Point(e.X, e.Y);

				UpdateLocations();
				this.Refresh();
			}
		}

		private void OnMouseMoveProjectionObject(System.Windows.Forms.MouseEventArgs e, ProjectionViewObject obj)
		{
			MouseProjectionEventArgs me = new MouseProjectionEventArgs(e, this.Cursor);
			me.Keys = keyData;
			obj.OnMouseMove(this, me);
			this.Cursor = me.Cursor;
			this.Invalidate();
		}

		private void ProyectionView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void ProyectionView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			keyData = e.KeyData;

			ProjectionViewObject obj = GetFocusedProjectionObject();
			if(obj != null)
			{
				// Delete or D removes the selected object through Remove(ProjectionViewObject),
				// which raises ControlRemoved.
				if(e.KeyData == Keys.Delete || e.KeyData == Keys.D)
				{
					Controls.Remove(obj);
					this.Refresh();
				}

				// Tab selects the next object, wrapping to index 0 after the last. Selecting also
				// moves that object to the end of the list, so the next step counts from the
				// reordered list.
				if(e.KeyData == Keys.Tab || e.KeyData == Keys.Tab)
				{
					int index = Controls.IndexOf(obj);
					index++;
					if(index == Controls.Count)
					{
						index = 0;
					}
					Controls[index].Selected = true;
				}
			}
			// Zoom steps by 1 at or above 1, and doubles or halves below it. For example, + takes
			// 0.25 to 0.5, 1, 2, then 3, and - takes 2 to 1, 0.5, then 0.25.
			float lastZ = this.zoom;

			if(e.KeyData == Keys.Add)
			{
				this.zoom = zoom >= 1 ? zoom + 1 : zoom * 2;
			}

			if(e.KeyData == Keys.Subtract)
			{
				this.zoom = zoom > 1 ? zoom - 1 : zoom / 2;
			}

			// C puts the origin back at the centre of the view, undoing any panning.
			if(e.KeyData ==  Keys.C)
			{
				p0 = new Point(this.Width / 2, this.Height / 2);

				UpdateLocations();
				this.Invalidate();
			}

			// Positions and sizes are both scaled by zoom, so both are recomputed.
			if(zoom != lastZ)
			{
				UpdateLocations();
				UpdateSizes();
			}

		}

		/// <summary>
		/// A resize re-centres the origin, discarding any pan offset.
		/// </summary>
		private void ProjectionView_SizeChanged(object sender, EventArgs e)
		{
			p0.X = this.Width / 2;
			p0.Y = this.Height / 2;

			UpdateLocations();
			this.Invalidate();
		}

		/// <summary>
		/// updateLocations is held during painting, so location events raised while objects draw
		/// are not written back. Axes are drawn first, then objects in list order, so the selected
		/// object, moved to the end, is painted on top.
		/// </summary>
		private void ProjectionView_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			updateLocations = true;
			DrawAxes(e.Graphics);
			DrawControls(e.Graphics);
			DrawInitialPointIndicator(e.Graphics);
			updateLocations = false;
		}

        private void ProyectionView_Click(object sender, EventArgs e)
		{
		}

		private void ProyectionView_MouseClick(object sender, MouseEventArgs e)
		{
			ProjectionViewObject obj = GetProjectionObject(new Point(e.X, e.Y));
			if(obj != null)
			{
				MouseProjectionEventArgs me = new MouseProjectionEventArgs(e, this.Cursor);
				obj.OnMouseClick(this, me);
				this.Cursor = me.Cursor;
				this.Invalidate();
			}
		}

		private void ProyectionView_MouseLeave(object sender, EventArgs e)
		{
			toolTipShowed = false;
			toolTip.Hide(this);
		}

		private void ProyectionView_KeyUp(object sender, KeyEventArgs e)
		{
			keyData = e.KeyData;
		}

		#endregion

		#region Metodos Auxiliares

		/// <summary>
		/// Hit test in list order; the first object whose Stay accepts the point wins.
		/// </summary>
		private ProjectionViewObject GetProjectionObject(Point p)
		{
			foreach(ProjectionViewObject ctrl in controls)
			{
				if(ctrl.Stay(p))
				{
					return ctrl;
				}
			}
			return null;

		}

		private Point GetCartesianCoordinates(Point point)
		{
			return GetCartesianCoordinates(point.X, point.Y);
		}

		/// <summary>
		/// Inverse of GetScreenCoordinates: the offset from p0 is flipped in sign, divided by zoom
		/// and truncated to whole units. With p0 (100,100) and zoom 2, the point (120,90) gives
		/// (-10,5).
		/// </summary>
		private Point GetCartesianCoordinates(int x, int y)
		{
			Point p = new Point();

			p.X = p0.X - x;
			p.Y = p0.Y - y;

			p = Scalar(p, 1 / zoom);

			return p;
		}

		/// <summary>
		/// Places a projected point at p0 minus that point, then ApplyZoom scales its distance from
		/// p0. Together, the screen position is p0 minus zoom times the projected point.
		/// </summary>
		private Point GetScreenCoordinates(int x, int y)
		{
			Point p = new Point(x,y);
			p.X = p0.X - x;
			p.Y = p0.Y - y;
			
			p = ApplyZoom(p);

			return p;
		}

		/// <summary>
		/// Signs are chosen so that, after GetScreenCoordinates subtracts from p0, world X grows
		/// rightwards on XY and XZ and the second axis grows upwards. YZ uses Y unsigned, so world
		/// Y grows leftwards. Values are truncated to int.
		/// </summary>
		private Point GetProjectionPoint(Vector3 vector)
		{
			if(axes == Axes.XY)
			{
                return new Point((int)-vector.x, (int)vector.y);
			}
			else if(axes == Axes.XZ)
			{
                return new Point((int)-vector.x, (int)vector.z);
			}
			else if(axes == Axes.YZ)
			{
				return new Point((int)vector.y, (int)vector.z);
			}
			else
			{
				throw new ArgumentException("Axes property no valid");
			}
		}

		/// <summary>
		/// Projected footprint in world units: the two plane components of Size multiplied by
		/// Scale, then truncated.
		/// </summary>
		private Size GetProjectionObjectSize(ProjectionViewObject obj)
		{
			if(axes == Axes.XY)
			{
				return new Size((int)(obj.Size.x * obj.Scale.x), (int)(obj.Size.y * obj.Scale.y));
			}
			else if(axes == Axes.XZ)
			{
				return new Size((int)(obj.Size.x * obj.Scale.x), (int)(obj.Size.z * obj.Scale.z));
			}
			else if(axes == Axes.YZ)
			{
				return new Size((int)(obj.Size.y * obj.Scale.y), (int)(obj.Size.z * obj.Scale.z));

			}
			else
			{
				throw new ArgumentException("Axes property no valid");

			}
		}

		/// <summary>
		/// Any other plane returns the zero vector here instead of throwing.
		/// </summary>
		private Vector3 GetVector3(Point p)
		{
			p = GetCartesianCoordinates(p.X, p.Y);
			if(axes == Axes.XY)
			{
                return new Vector3(-p.X, p.Y, 0);
			}
			else if(axes == Axes.XZ)
			{
                return new Vector3(-p.X,0,p.Y);
			}
			else if(axes == Axes.YZ)
			{
				return new Vector3(0,p.X,p.Y);
			}

            return new Vector3();
		}

		/// <summary>
		/// Converts the object's new screen point to 3D and keeps the coordinate normal to the
		/// plane; for example, dragging on XY replaces x and y and keeps the old z. The flag stops
		/// the LocationChanged handler from re-projecting the object mid-update.
		/// </summary>
		private void SetProjectionPoint(ProjectionViewObject obj, Point p)
		{
			if(!updateLocations)
			{
				updateLocations = true;
				obj.ProjectionLocation = p;

				Vector3 v = GetVector3(p);

				if(axes == Axes.XY)
				{
					v.z = obj.Location.z;
					obj.Location = v;
				}
				if(axes == Axes.XZ)
				{
					v.y = obj.Location.y;
					obj.Location = v;
				}
				if(axes == Axes.YZ)
				{
					v.x = obj.Location.x;
					obj.Location = v;
				}
				updateLocations = false;
			}
		}

		/// <summary>
		/// Turns a screen size back into Scale on the two plane axes and leaves the third alone.
		/// With zoom 2 on XY, 40x20 becomes 20x10, and Size (10,5,...) then gives Scale 2 and 2.
		/// updateSize stops the ScaleChanged handler from re-sizing the object mid-update.
		/// </summary>
		private void SetProjectionSize(ProjectionViewObject obj, Size s)
		{
			if(!updateLocations)
			{
				updateSize = true;
				
                obj.ProjectionSize = s;

				Point p = Scalar(new Point(s.Width,s.Height), 1 / zoom);
				s = new Size(p.X, p.Y);


				if(axes == Axes.XY)
				{
                    obj.Scale = new Vector3(s.Width / obj.Size.x, s.Height / obj.Size.y, obj.Scale.z);
				}                   
				if(axes == Axes.XZ)
				{
					obj.Scale = new Vector3(s.Width / obj.Size.x, obj.Scale.y, s.Height / obj.Size.z);
				}
				if(axes == Axes.YZ)
				{
					obj.Scale = new Vector3(obj.Scale.x, s.Width / obj.Size.y, s.Height / obj.Size.z);
				}

				updateSize = false;
			}
		}

		private void ApplyZoom()
		{
			Point p;
			foreach(ProjectionViewObject obj in Controls)
			{
				p = GetProjectionPoint(obj.Location);
				obj.ProjectionLocation = ApplyZoom(p);
			}
		}

		private Point ApplyZoom(Point p)
		{
			return ApplyZoom(p, this.zoom);
		}

		/// <summary>
		/// Scales a point's offset from p0 by zoom, so p0 itself stays put. With p0 (100,100) and
		/// zoom 2, (110,95) becomes (120,90).
		/// </summary>
		private Point ApplyZoom(Point p, float zoom)
		{
			p.X -= p0.X;
			p.Y -= p0.Y;

			p = Scalar(p, zoom);

			p.X += p0.X;
			p.Y += p0.Y;

			return p;
		}

		private Point Scalar(Point p)
		{
			return Scalar(p, zoom);
		}

		/// <summary>
		/// Truncates toward zero after scaling, so fractions are lost; for example, 5 at 0.5
		/// becomes 2.
		/// </summary>
		private Point Scalar(Point p, float scale)
		{
			p.X = (int)(p.X * scale);
			p.Y = (int)(p.Y * scale);

			return p;
		}

		#endregion

		#region Metodos Dibujo

		/// <summary>
		/// When p0 is outside the view, draws a 6-pixel dot where the line from the view centre to
		/// p0 leaves the view. m and b define that line, which is cut at the top or bottom edge
		/// first and then clamped to the left or right edge.
		/// </summary>
		private void DrawInitialPointIndicator(Graphics g)
		{
			if(p0.Y < 0 || p0.Y > this.Height || p0.X < 0 || p0.X > this.Width)
			{
				Point p = new Point(this.Width / 2, this.Height / 2);
				float m = (float)(p.Y - p0.Y) / (float)(p.X - p0.X);
				float b = (float)(p.Y - m * p.X);

				Point punto = p0;
				if(p0.Y < 0)
				{
					punto.Y = 0;
					punto.X = (int)System.Math.Round(-b / m,0,MidpointRounding.ToEven);
				}
				else if(p0.Y > this.Height)
				{
					// The -8 and -9 margins keep the dot inside the bottom and right edges.
					punto.Y = this.Height - 8;
					punto.X = (int)System.Math.Round((punto.Y - b) / m ,0,MidpointRounding.ToEven);
				}

				// An infinite b means p0 lies straight above or below the centre, so x is taken
				// from the centre.
				if(float.IsInfinity(b))
				{
					punto.X = this.Width / 2;
				}
				if(punto.X < 0)
				{
					punto.X = 0;
					// Example: a 200x100 view has its centre at (100,50). For p0 (500,-50), m is
					// -0.25 and b is 75, and the top edge gives x 300, beyond the width, so x
					// becomes 191 and y rounds 27.25 to 27.
					punto.Y = (int)System.Math.Round(m * punto.X + b,0,MidpointRounding.ToEven);
				}
				else if(punto.X > this.Width)
				{
					punto.X = this.Width - 9;
					punto.Y = (int)System.Math.Round(m * punto.X + b,0,MidpointRounding.ToEven);
				}

				Pen pen = new Pen(centerIndicatorColor);
				g.FillEllipse(pen.Brush, punto.X, punto.Y, 6, 6);
				pen.Dispose();
			}
		}

		private void DrawControls(Graphics g)
		{
			foreach(ProjectionViewObject ctrl in Controls)
			{
				ctrl.OnPaint(this, g);
			}
		}

		/// <summary>
		/// Labels the vertical axis top-left with the second letter of the plane name and the
		/// horizontal axis bottom-right with the first. It then shows the zoom as x2, or below 1 as
		/// 1:4 for 0.25.
		/// </summary>
		private void DrawAxes(Graphics g)
		{
			string axesStr = axes.ToString();
			g.DrawString(axesStr.Substring(1,1),this.Font, Brushes.Black,2,2);
			g.DrawString(axesStr.Substring(0,1), this.Font,Brushes.Black,this.Width - 15, this.Height - 15);

			string strZoom;
			if(zoom >= 1)
			{
				strZoom = string.Format("x{0}",zoom);
			}
			else
			{
				strZoom = string.Format("1:{0}",System.Math.Abs(1/zoom));
			}

			g.DrawString(strZoom, this.Font, Brushes.Black,2,this.Height - 15);

			Pen pen = new Pen(Color.Gray,1.0f);
		    Point punto = new Point(p0.X,p0.Y);

			// ApplyZoom leaves p0 unchanged, so the grey cross passes through the origin point.
			punto = ApplyZoom(punto);

			g.DrawLine(pen, 0, punto.Y, this.Width, punto.Y);
			g.DrawLine(pen, punto.X, 0, punto.X, this.Height);
			pen.Dispose();

			g.DrawString(((NameAxes)axes).ToString(),this.Font,Brushes.Black,this.Width - 30, 2);
		}

		#endregion

		#region Metodos Publicos

		/// <summary>
		/// Selects every object with this id and deselects the rest, then moves the last match to
		/// the end of the list so it paints last. selecting stops each Selected change from
		/// re-entering SelectObject through the SelectedChanged handler.
		/// </summary>
		public void SelectObject(string id)
		{
			ProjectionViewObject oldSelectedControl = null;
			selecting = true;
			foreach(ProjectionViewObject ctrl in controls)
			{
				ctrl.Selected = ctrl.Id == id;
				if(ctrl.Selected)
				{
					oldSelectedControl = ctrl;
				}
			}
			if(oldSelectedControl != null)
			{
				controls.Move(oldSelectedControl, controls.Count - 1);
			}
			this.Invalidate();		
			selecting = false;
		}

		/// <summary>
		/// Same as the id version, but matching by reference.
		/// </summary>
		private void SelectObject(ProjectionViewObject obj)
		{
			ProjectionViewObject oldSelectedControl = null;
			selecting = true;
			foreach(ProjectionViewObject ctrl in controls)
			{
				ctrl.Selected = ctrl == obj;
				if(ctrl.Selected)
				{
					oldSelectedControl = ctrl;
				}
			}
			if(oldSelectedControl != null)
			{
				controls.Move(oldSelectedControl, controls.Count - 1);
			}
			this.Invalidate();		
			selecting = false;
		}

		/// <summary>
		/// First selected object in list order, or null if none is selected.
		/// </summary>
		public ProjectionViewObject GetFocusedProjectionObject()
		{
			foreach(ProjectionViewObject obj in Controls)
			{
				if(obj.Selected)
					return obj;
			}
			return null;
		}

		public void CenterViewInObject(string id)
		{
			ProjectionViewObject obj = Controls.GetById(id);
			if(obj != null)
			{
				CenterViewInObject(obj);
			}
		}

		/// <summary>
		/// Moves p0 by the gap between the view centre and the object's Left and Top. Every screen
		/// position is p0 plus a zoom-scaled offset, so all objects shift by that same amount; with
		/// a 200x100 view and the object at (150,20), the shift is (-50,30).
		/// </summary>
		public void CenterViewInObject(ProjectionViewObject obj)
		{
			p0.Offset(this.Width / 2 - obj.Left, this.Height / 2 - obj.Top);
			UpdateLocations();
		}

		#endregion

		#region Codigo generado por el Diseñador de Windows Forms
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns the tooltip, so disposing it releases the tooltip too.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support 
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// ProyectionView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CausesValidation = false;
			this.DoubleBuffered = true;
			this.Name = "ProyectionView";
			this.Size = new System.Drawing.Size(231, 199);
			this.Click += new System.EventHandler(this.ProyectionView_Click);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ProjectionView_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ProjectionView_MouseMove);
			this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ProyectionView_MouseClick);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ProyectionView_KeyUp);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ProyectionView_KeyPress);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ProjectionView_Paint);
			this.MouseLeave += new System.EventHandler(this.ProyectionView_MouseLeave);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ProjectionView_MouseUp);
			this.SizeChanged += new System.EventHandler(this.ProjectionView_SizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProyectionView_KeyDown);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
