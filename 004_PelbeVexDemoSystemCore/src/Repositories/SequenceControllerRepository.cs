using System;

using System.Collections.Generic;


using PelbeVex.DemoSystem.Core.Controllers;

namespace PelbeVex.DemoSystem.Core.Repositories
{
    /// <summary>
    /// Repositorio de controladores de secuencias.
    /// </summary>
    public class SequenceControllerRepository
    {
        /// <summary>
        /// Keyed by SequenceController.Id. The ChangeName handler keeps the key in step with
        /// renames.
        /// </summary>
        private Dictionary<String, SequenceController> SequenceControllers;

        /// <summary>
        /// Excepción para cuando se intenta acceder a un SequenceController que no existe.
        /// </summary>
        public class SequenceControllerDoesntExistException : Exception
        {
            public SequenceControllerDoesntExistException(string sequenceName)
                :
                base(String.Format("You have specified an sequence that doesn't exists. Sequence: {0}", sequenceName))
            { }
        }

        /// <summary>
        /// Excepción para cuando se intenta agregar un sequenceController que ya existe.
        /// </summary>
        public class SequenceControllerAlreadyExistException : Exception
        {
            public SequenceControllerAlreadyExistException(string sequenceName)
                :
                base(String.Format("You have already specified a Sequence controller with the same id. Sequence: {0}", sequenceName))
            { }
        }


        public SequenceControllerRepository()
        {
            SequenceControllers = new Dictionary<String, SequenceController>();
        }

        /// <summary>
        /// Obtiene el controlador de secuencias dado su nombre.
        /// </summary>
        /// <param name="sequenceName">Nombre de la secuencia.</param>
        /// <returns>El controlador de secuencias solicitado.</returns>
        public SequenceController GetSequenceController(string sequenceName)
        {
            // Any lookup failure, including a null name, is reported as
            // SequenceControllerDoesntExistException.
            try
            {
                return SequenceControllers[sequenceName];
            }
            catch (Exception)
            {
                throw new SequenceControllerDoesntExistException(sequenceName);
            }
        }


        /// <summary>
        /// Agrega un nuevo controlador de secuencias.
        /// </summary>
        /// <param name="newController">Nuevo controlador de secuencias.</param>
        /// <param name="checkUnity">TRUE si debe levantar una excepción al agregar uno existente.</param>
        public void AddSequenceController(SequenceController newController, bool checkUnity)
        {
            try
            {
                // Add throws ArgumentException on a duplicate id before the subscription and the
                // event below. So a rejected controller is never subscribed and does not raise
                // RepositoryChanged.
                SequenceControllers.Add(newController.Id, newController);
                newController.ChangeName +=new SequenceController.SequenceNameChange(newController_ChangeName);
                if (RepositoryChanged != null)
                {
                    RepositoryChanged(this, null);
                }
            }
            catch (ArgumentException)
            {
                // When checkUnity is false, a duplicate is silently dropped and the existing
                // controller stays.
                if (checkUnity)
                {
                    throw new SequenceControllerAlreadyExistException(newController.Id);
                }
            }
        }

        /// <summary>
        /// This re-keys the entry on rename. A new id that is already a key is refused before the
        /// old entry is removed.
        /// </summary>
        private void newController_ChangeName(SequenceController sequence, string oldName)
		{
			if (sequence.Id != oldName && SequenceControllers.ContainsKey(sequence.Id))
				throw new SequenceControllerAlreadyExistException(sequence.Id);
        	// Eliminar la secuencia anterior
			SequenceControllers.Remove(oldName);
			
			// Volver a agregar la secuencia pero con el nuevo ID
			SequenceControllers.Add(sequence.Id, sequence);
			
			// Devuelta disparar el evento (para refrescar la vista) 
			if (RepositoryChanged != null)
			{
				RepositoryChanged(this, null);
			}
		}


        /// <summary>
        /// Agrega un nuevo controlador de secuencias.
        /// </summary>
        /// <param name="newController">Nuevo controlador de secuencias.</param>
        public void AddSequenceController(SequenceController newController)
        {
            // Duplicates are ignored here, not reported.
            AddSequenceController(newController, false);
        }
        
        
        /// <summary>
        /// Genera el XML con el estado actual del repositorio.
        /// </summary>
        /// <returns>XML serializado.</returns>
		public string SerializeRepository()
		{
			string serializedRepository = "";
			
		    // Concatenates each controller's XML in dictionary enumeration order. An empty
		    // repository gives an empty string.
		    foreach (string Key in SequenceControllers.Keys)
		    {
                serializedRepository += SequenceControllers[Key].Serialize();			    		
		    }
			
			return serializedRepository;
		}

        /// <summary>
        /// Genera el XML con todas las secuencias en formato de animadores (y nada de datos de la sequencia)
        /// </summary>
        /// <returns></returns>        
        public object SerializeSequences()
        {
            string serializedRepository = "";

            foreach (string Key in SequenceControllers.Keys)
            {
                serializedRepository += SequenceControllers[Key].SerializeSequence();
            }

            return serializedRepository;
        }

        
        /// <summary>
        /// Conecta los SequenceController de este repositorio con el repositorio de elementos
        /// </summary>
        /// <param name="elementsRepository">Repositorio donde están los elementos</param>
        public void LinkSequenceElements(ElementsRepository elementsRepository)
        {
			// Los datos de las posiciones ya se tienen desde antes
            // No hace falta hacer linking acá

            foreach (string Key in this.SequenceControllers.Keys)
            {
                SequenceController SequenceController = this.SequenceControllers[Key];
                SequenceController.LinkAnimControllers(elementsRepository, null);
            }
        }


        /// <summary>
        /// Indica que el repositorio sufrió un cambio.
        /// </summary>
        public event EventHandler RepositoryChanged;


        /// <summary>
        /// Devuelve un array de strings con los ids de TODAS las secuencias
        /// </summary>
        /// <returns></returns>
        public string[] GetSequenceList()
        {
            // The array is sized from Count before the loop, so it holds exactly one slot per key.
            string[] sequenceList = new string[SequenceControllers.Count];
            int i=0;
            foreach (string Key in this.SequenceControllers.Keys)
            {
                sequenceList[i] = Key;
                i++;
            }

            return sequenceList;
        }
    }
}
