/*
 * A user with a name, a password, a type and two Guid ids. GetDataWS turns it into JSON that holds
 * only the name and the password.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace VELRENIA.Clases
{
	public class Usuario: BaseClase
	{
		private string _Password = string.Empty;
		private TipoUsuario _TipoUsuario = TipoUsuario.Normal;

		public string Contrasena {
			get;
			set;
		}

		private Guid _IdUsuario;

		public Guid IdUsuario
		{
			get { return _IdUsuario; }
			set { _IdUsuario = value; }
		}
		

		public string Nombre {
			get;
			set;
		}

		public TipoUsuario TipoUsuario
		{
			get { return _TipoUsuario; }
			set { _TipoUsuario = value; }
		}

		public Guid UsuarioId {
			get;
			set;
		}

		public string GetDataWS()
		{
			// Json.NET writes UserSimple's public fields as {"Nombre":...,"Password":...}. A null
			// Nombre or Contrasena overwrites the empty default and is written as null.
			UserSimple user = new UserSimple() { Nombre = this.Nombre, Password = this.Contrasena };
			return JsonConvert.SerializeObject(user);
		}
		public class UserSimple
		{
			public string Nombre =string.Empty;
			public string Password = string.Empty;
		}
	}
}
