/*
 * Internal class holding a private IContainer field and an empty constructor.
 */
using System.ComponentModel;

namespace welsania.report.server {
	internal class Component1{
		private IContainer components;

		public Component1() {
		}
	}
}
