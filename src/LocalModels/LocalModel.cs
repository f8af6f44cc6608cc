using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;
namespace LocalModels{
	/// <summary>
	/// The rows of one table, read from the Resources file its builder names: one element a row,
	/// each attribute setting the bean's field of that name.
	/// </summary>
	public class LocalModel<T> where T : LocalBean{
		private List<T> m_elements = new List<T>();

		public LocalModel(BeanBuilder builder){
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(Resources.Load<TextAsset>(builder.GetFilename()).text);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes){
				if (node.NodeType != XmlNodeType.Element) continue;
				T bean = (T)builder.createBean();
				foreach (XmlAttribute attribute in node.Attributes){
					System.Reflection.FieldInfo field = typeof(T).GetField(attribute.Name);
					field.SetValue(bean, Convert.ChangeType(attribute.Value, field.FieldType, CultureInfo.InvariantCulture));
				}
				m_elements.Add(bean);
			}
		}

		public IList<T> GetAllElements(){
			return m_elements;
		}

		/// <summary>
		/// Null when no row has that id.
		/// </summary>
		public T GetElementById(int id){
			return m_elements.Find(e => e.id == id);
		}
	}
}
