/*
 * Wraps one animator with a row number and converts it to and from XML. The nested factory builds
 * a controller either from an animatorcontroller node or from scratch. In both cases it looks up
 * the animator factory registered under the type name in AnimatorFactoriesManager, then sets the
 * family by checking whether the created animator is an Interval. Serialize writes the same type
 * attribute and the animatordata and controllerdata children that CreateAnimatorController reads
 * back.
 */
using System;
using System.Xml;
using PelbeVex.DemoSystem.Core.Animators;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Controllers 
{
    /// <summary>
    /// The constructor is private, so only the nested factory can build instances; it fills row,
    /// animatorName, animator and animatorFamily before returning.
    /// </summary>
    public sealed class AnimatorController : IDisposable 
	{
		private AnimatorController(){}
		
		private string animatorName = "";
		private PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily animatorFamily;
		private PelbeVex.DemoSystem.Core.Animators.Animator animator;
		/// <summary>
		/// Created by both factory methods; Row reads and writes through it, casting the stored
		/// value to int.
		/// </summary>
		private IntegerParameter row;
		
		public PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily AnimatorFamily {
			get {return this.animatorFamily;}
		}
		public PelbeVex.DemoSystem.Core.Animators.Animator Animator {
			get {return animator;}
		}
		public string AnimatorName {
			get {return this.animatorName;}
		}
		public int Row {
			get {return (int)row.Get(); }
			set{ row.Set(value); }
		}
		
		/// <summary>
		/// The type attribute holds animatorName, the key used to find the factory again when
		/// reading. Animatordata holds that factory's own output, and controllerdata holds the row.
		/// </summary>
		public string Serialize()
		{
			string animatorSerialization = AnimatorFactoriesManager.Instance().
				GetFactory(this.animatorName).Serialize(this.animator);
			
			string refFormat = "<animatorcontroller type=\"{0}\">" +
							 "<animatordata>{1}</animatordata>" +
							 "<controllerdata>{2}</controllerdata>" +
							 "</animatorcontroller>";
							
			return String.Format(refFormat,animatorName,animatorSerialization, SerializeControllerData());
		}
		
		private string SerializeControllerData()
		{
			string refFormat = "<row>{0}</row>";
			
			refFormat = String.Format(refFormat, this.row);
			
			return refFormat;
		}
		
		/// <summary>
		/// Uses the same factory lookup as Serialize, but returns only the animator's XML, without
		/// the controller wrapper.
		/// </summary>
		public string SerializeAnimator()
		{
			IAnimatorFactory animatorFactory = AnimatorFactoriesManager.Instance().GetFactory(this.animatorName);
			return animatorFactory.Serialize(this.animator);
		}
		
		#region IDisposable

        /// <summary>
        /// Only drops the reference to the animator; nothing else is released.
        /// </summary>
        public void Dispose()
        {
            this.animator = null;
        }

        #endregion
		
		public sealed class AnimatorControllerFactory
		{
			/// <summary>
			/// Expects an element with a type attribute and an animatordata child. A missing
			/// animatordata throws NoAnimatorDataSpecifiedException carrying the node's outer XML.
			/// Only the first child of animatordata is handed to the animator factory.
			/// </summary>
			public AnimatorController CreateAnimatorController(XmlNode xmlData)
			{
				AnimatorController animatorController =  new AnimatorController();
				
				animatorController.row = new IntegerParameter("row", true);
				
				// If the type attribute is missing, the indexer returns null and this line throws.
				animatorController.animatorName = xmlData.Attributes["type"].Value;
				
				XmlNode animatorXmlData = xmlData.SelectSingleNode("child::animatordata");
				if (animatorXmlData == null)
					throw new NoAnimatorDataSpecifiedException(xmlData.OuterXml);
				
				// Controllerdata is not checked for null here, so a missing node goes straight to
				// Parse.
				XmlNode controllerXmlData = xmlData.SelectSingleNode("child::controllerdata");
				animatorController.row.Parse(controllerXmlData);
				
				IAnimatorFactory animatorFactory = AnimatorFactoriesManager.Instance().GetFactory(animatorController.animatorName);
				animatorController.animator = animatorFactory.CreateAnimator(animatorXmlData.FirstChild);
				
				// Interval animators count as Interval. Every other animator type counts as
				// Event.
				if(typeof(Interval).IsInstanceOfType(animatorController.animator))
					animatorController.animatorFamily = PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily.Interval;
				else
					animatorController.animatorFamily = PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily.Event;
				
				return animatorController;
			}
	
			/// <summary>
			/// Starts the row at 0 and asks the named factory for a fresh animator, passing it the
			/// elements repository.
			/// </summary>
			public AnimatorController CreateNewAnimatorController(string animatorName, ElementsRepository elementsRepository) 
			{	
				AnimatorController animatorController =  new AnimatorController();
				
				animatorController.row = new IntegerParameter("row", true);
				animatorController.row.Set(0);
				
				animatorController.animatorName = animatorName;
						
				IAnimatorFactory animatorFactory = AnimatorFactoriesManager.Instance().GetFactory(animatorController.animatorName);
				animatorController.animator = animatorFactory.CreateNewAnimator(elementsRepository);
						
				if(typeof(Interval).IsInstanceOfType(animatorController.animator))
					animatorController.animatorFamily = PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily.Interval;
				else
					animatorController.animatorFamily = PelbeVex.DemoSystem.Core.Animators.Animator.AnimatorFamily.Event;
				
				return animatorController;
			}
		}
		public class NoAnimatorDataSpecifiedException : Exception 
		{
			public NoAnimatorDataSpecifiedException(string AnimatorControllerText) : base(String.Format("There was no \"animatordata\" in animator controller: {0}.", AnimatorControllerText))
			{}
		}
		
	}
}
