/*
 * Shows a list of priced products for a policy and records how many of each the user adds by
 * writing CantidadAgregar on the product objects. The owning PolizaActivity's current policy type
 * picks the row mode. With pfRefacciones set, a checkbox sets the quantity to 0 or 1. Otherwise
 * plus and minus buttons count it up and down. GetSelectedItems then collects every product with a
 * quantity above zero, while a second path (GetView2, chk_CheckedChange, GetSelectedItems2) tracks
 * checked product Ids in a separate list.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Midazo.Mobile.Business.Business.Enums;
using Midazo.Mobile.Business.Clases.Polizas;
using VELRENIA.Clases;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELRENIA.Polizas.Adapters
{
	public class ListaProductosAdapter : BaseAdapter<ProductoPrecio>
	{
		Activity context;
		List<ProductoPrecio> items;
		/// <summary>
		/// Starts as the same list object as items. Filter swaps in new lists that hold the same
		/// product objects, so quantities set while filtered persist here.
		/// </summary>
		List<ProductoPrecio> originalItems;
		List<int> checkedProducts;

		public PolizaActivity polizaActivity {
			// The hosting activity must be a PolizaActivity, or this cast throws when the policy
			// flags are first read.
			get { return (PolizaActivity)context; }
		}

		public ListaProductosAdapter(Activity context, List<ProductoPrecio> lista)
		{
			items = lista;
			originalItems = lista;
			this.context = context;
			checkedProducts = new List<int>();
		}

		public override ProductoPrecio this[int position]
		{
			get { return items[position]; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			throw new System.NotSupportedException();
		}
		public override long GetItemId(int position)
		{
			// The row id is the product's own Id rather than its position.
			return this[position].Id;
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public List<ProductoPrecio> GetSelectedItems()
		{
			// Reads the unfiltered list, so products hidden by an active filter still count if
			// their quantity is above zero.
			List<ProductoPrecio> selectedItems = originalItems.Where(c => c.CantidadAgregar > 0).ToList();
			return selectedItems;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ProductoPrecio item = items[position];
			View v = convertView;
			ViewHolder holder = null;
			
			// Handlers are attached only when a row is first inflated, so recycled rows never gain
			// duplicate subscriptions.
			if (v == null)
			{
				v = context.LayoutInflater.Inflate(Resource.Layout.ListItemProduct, parent, false);
				holder = new ViewHolder
				{
					Position = position,
					Item = item,
					Quantity = 0,
					LayCheck = v.FindViewById<LinearLayout>(Resource.Id.layCheck),
					Check = v.FindViewById<CheckBox>(Resource.Id.chkSelected),
					LayButtons = v.FindViewById<LinearLayout>(Resource.Id.layControls),
					BtnMore = v.FindViewById<Button>(Resource.Id.btnMore),
					BtnLess = v.FindViewById<Button>(Resource.Id.btnLess),
					TxtQuantity = v.FindViewById<TextView>(Resource.Id.txtQuantity),
					TxtName = v.FindViewById<TextView>(Resource.Id.txtName)
				};
				// Each control carries the holder as its tag, letting the shared handlers find the
				// row's current item from the sender.
				v.Tag = holder;
				holder.Check.Tag = holder;
				holder.BtnMore.Tag = holder;
				holder.BtnLess.Tag = holder;

                // The row mode is fixed when the row is inflated, by hiding either the button
                // panel or the checkbox panel.
                if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.pfRefacciones))
                {
                    holder.LayButtons.Visibility = ViewStates.Gone;
                    holder.Check.CheckedChange += Check_CheckedChange;
                }
                else
                {
                    holder.LayCheck.Visibility = ViewStates.Gone;
                    holder.BtnMore.Click += BtnMore_Click;
                    holder.BtnLess.Click += BtnLess_Click;
                }
			}
			else
			{
				holder = (ViewHolder)v.Tag;
			}

			// On reuse the holder is repointed at this position's item, so the existing handlers
			// now act on the new product.
			holder.Position = position;
			holder.Item = item;
			holder.Quantity = item.CantidadAgregar;

			holder.TxtName.Text = item.GetDisplayName(polizaActivity.currentPolizaTipo.Flags);
            if (polizaActivity.currentPolizaTipo.Flags.HasFlag(PolizaFlags.pfRefacciones))
                holder.Check.Checked = item.CantidadAgregar == 1;
            else
                holder.TxtQuantity.Text = item.CantidadAgregar.ToString();

			return v;
		}

		/// <summary>
		/// Checked means a quantity of 1 and unchecked means 0, which is what GetSelectedItems
		/// tests.
		/// </summary>
		private void Check_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			CheckBox chk = (CheckBox)sender;
			ViewHolder holder = (ViewHolder)chk.Tag;
			holder.Item.CantidadAgregar = e.IsChecked ? 1 : 0;
		}

		private void BtnMore_Click(object sender, System.EventArgs e)
		{
			Button btn = (Button)sender;
			ViewHolder holder = (ViewHolder)btn.Tag;
			holder.Item.CantidadAgregar += 1;
			holder.Quantity = holder.Item.CantidadAgregar;
			holder.TxtQuantity.Text = holder.Item.CantidadAgregar.ToString();
		}

		private void BtnLess_Click(object sender, System.EventArgs e)
		{
			Button btn = (Button)sender;
			ViewHolder holder = (ViewHolder)btn.Tag;
			// The count stops at zero: a quantity of 1 drops to 0, and a further press leaves it
			// at 0.
			if (holder.Item.CantidadAgregar > 0) holder.Item.CantidadAgregar -= 1;
			holder.Quantity = holder.Item.CantidadAgregar;
			holder.TxtQuantity.Text = holder.Item.CantidadAgregar.ToString();
		}

		public class ViewHolder : Java.Lang.Object
		{
			public int Position { get; set; }
			public ProductoPrecio Item { get; set; }
			public int Quantity { get; set; }
			public LinearLayout LayCheck { get; set; }
			public CheckBox Check { get; set; }
			public LinearLayout LayButtons { get; set; }
			public Button BtnMore { get; set; }
			public Button BtnLess { get; set; }
			public TextView TxtQuantity { get; set; }
			public TextView TxtName { get; set; }
		}

		public List<ProductoPrecio> GetSelectedItems2()
		{
			List<ProductoPrecio> selectedItems = new List<ProductoPrecio>();

			// Results follow the order in which boxes were checked; an Id with no matching product
			// adds a null entry.
			foreach (int idProducto in checkedProducts)
			{
				selectedItems.Add(originalItems.Where(prod => prod.Id == idProducto).FirstOrDefault());
			}

			return selectedItems;
		}

		public View GetView2(int position, View convertView, ViewGroup parent)
		{
			ProductoPrecio item = items[position];

			var view = convertView ?? context.LayoutInflater.Inflate(Resource.Layout.ListItemProduct2, parent, false);

			LinearLayout itemLayout = view as LinearLayout;

			CheckBox chk = itemLayout.FindViewById<CheckBox>(Resource.Id.chkProduct);
			// The handler is detached while Checked is set from checkedProducts, so restoring the
			// state of a recycled row does not toggle membership.
			chk.CheckedChange -= this.chk_CheckedChange;

			if (checkedProducts.Contains(item.Id))
			{
				chk.Checked = true;
			}
			else
			{
				chk.Checked = false;
			}

			chk.CheckedChange += this.chk_CheckedChange;
			chk.Tag = item.Id;

			TextView name = itemLayout.FindViewById<TextView>(Resource.Id.txtName);
			name.Text = item.GetDisplayName(polizaActivity.currentPolizaTipo.Flags);

			return itemLayout;
		}

		private void chk_CheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			CheckBox chk = sender as CheckBox;
			int idProducto = (int)chk.Tag;
			// Membership is toggled rather than set from IsChecked, which stays consistent only
			// because programmatic changes happen while detached.
			if (checkedProducts.Contains(idProducto))
			{
				checkedProducts.Remove(idProducto);
			}
			else
			{
				checkedProducts.Add(idProducto);
			}
		}

		public void Filter(Func<ProductoPrecio, bool> predicate)
		{
			// The predicate always runs over the full list, so a new filter replaces the previous
			// one instead of narrowing it.
			items = originalItems.Where(predicate).ToList();
			NotifyDataSetChanged();
		}
		public void CleanFilter()
		{
			items = originalItems;
			NotifyDataSetChanged();
		}
	}
}
