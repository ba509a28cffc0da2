using OgreDotNet;
using System.Drawing;

using Math3D;

using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Services;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Scene;

namespace PelbeVex.DemoSystem.Core.Editors.Group
{
	/// <summary>
	/// Previews the movable elements of one group through the editor camera. The scene is rebuilt
	/// whenever a message asks for a refresh.
	/// </summary>
	public class GroupPreview : PreviewContext
	{
		/// <summary>
		/// Indica si el contexto se inicializó bien, para poder destruirlo.
		/// </summary>
		private bool initialized;
		
		/// <summary>
		/// Contiene una cámara creada desde este código.
		/// </summary>
		private Camera mDebugCamera;
		
		/// <summary>
		/// Wrapper hacia los elementos del grupo a mostrar.
		/// </summary>
		private GroupElement group;

		/// <summary>
		/// Elements the last createContext initialized, destroyed on the next refresh.
		/// </summary>
		private System.Collections.Generic.List<MovableElement> movableElements;
		
		/// <summary>
		/// The default camera sits 300 units along +Z until a message sets another position.
		/// </summary>
		private Vector3 cameraPosition = new Vector3(0, 0, 300);

		/// <summary>
		/// Implementación de la fábrica del preview del Group Editor.
		/// </summary>
		public class GroupEditorPreviewFactory : PreviewContextFactory
		{
			/// <summary>
			/// Crea una nueva instancia del preview para el group editor.
			/// </summary>
			/// <returns>Instancia del preview.</returns>
			protected override PreviewContext CreateInstance()
			{
				return new GroupPreview();
			}


			/// <summary>
			/// Nombre del editor.
			/// </summary>
			public override string EditorName
			{
				get { return "GroupEditor"; }
			}
		}

		protected override void destroyContext()
		{
			if (this.movableElements != null)
			{
				// The elements shown are destroyed, not the group's members now, so an element just
				// taken out of the group leaves the preview too.
				foreach (MovableElement element in movableElements)
				{
					element.Destroy(this.mRoot, this.mSceneMgr);
				}
			}
		}

		protected override void createContext()
		{
			// This reuses the scene's existing default camera. Auto tracking is switched off so
			// the fixed position and identity orientation set below stay in effect.
			this.mDebugCamera = this.mSceneMgr.GetCamera("DemoStudio_DefaultCamera");
			this.mDebugCamera.SetAutoTracking(false);
			this.mDebugCamera.SetPosition(cameraPosition);
			this.mDebugCamera.SetOrientation(Quaternion.Identity);

			if (this.group != null)
			{
				IRepositoryService repository = (IRepositoryService)ServiceProvider.Services.GetService(typeof(IRepositoryService))[0];
				this.movableElements = repository.GetMovableElementsByGroup(this.group.Id);

				foreach (MovableElement element in movableElements)
				{
					element.Initialize(this.mRoot, this.mSceneMgr);
				}
			}

			// Ambient light is black, so only lights in the scene itself show the elements.
			this.mSceneMgr.SetAmbientLight(Color.Black);
			// This is set only after creation finishes. If creation throws, a later refresh will
			// not try to destroy a half-built context.
			this.initialized = true;
		}

		public override void ProcessMessage(PreviewMessage previewMessage, float elapsedTime)
		{
			// The cast throws InvalidCastException for any message that is not a group
			// BaseMessage.
			PelbeVex.DemoSystem.Core.Editors.Group.Messages.BaseMessage message =
				(PelbeVex.DemoSystem.Core.Editors.Group.Messages.BaseMessage) previewMessage;

			// The group and camera are stored on every message. A message with Refresh set
			// rebuilds the scene once, though the service hands it over on every frame.
			this.group = message.Group;
			this.cameraPosition = message.CameraPosition;

			if (message.Refresh)
			{
				// The first refresh skips destroy because nothing has been created yet.
				if (this.initialized)
				{
					this.destroyContext();
				}
				this.createContext();
				message.Refresh = false;
			}
		}
	}
}
