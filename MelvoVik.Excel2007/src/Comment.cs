using System;
using MelvoVik.OfficeInterop;
using MelvoVik.CheckModel;
using System.Runtime.InteropServices;
namespace MelvoVik.Excel2007 {
	public class Comment : Shape, System.IDisposable, MelvoVik.CheckModel.ICheckElement {
		public Comment() { }
		/// <summary>
		/// Dereferences _comment for the base constructor before the null check runs, so a null
		/// argument fails there rather than with ArgumentNullException.
		/// </summary>
		internal Comment(Microsoft.Office.Interop.Excel.Comment _comment) : base(_comment.Shape) {
			if (_comment == null) throw new System.ArgumentNullException("_comment");
			Reference = _comment;
		}
		~Comment() {
			Disposing();
		}
		public void Dispose() {
			base.Dispose();
			Disposing();
			System.GC.SuppressFinalize(this);
		}
		/// <summary>
		/// Shared by Dispose and the finalizer; nulling Reference makes a second call a no-op, so
		/// the COM object is released once.
		/// </summary>
		private void Disposing() {
			if (Reference != null) {
				System.Runtime.InteropServices.Marshal.ReleaseComObject(Reference);
				Reference = null;
			}
		}
		/// <summary>
		/// Only Equal is supported; text, auto size and visibility differences are all collected
		/// rather than stopping at the first.
		/// </summary>
		public CheckList Check(CheckOperation _op, object _value) {
			CheckList csRet = new CheckList("메모");
			Comment comment = _value as Comment;
			switch (_op) {
			case CheckOperation.Equal:
				if (_value == null) return csRet.AddError("메모", "있음", "없음", "비교 대상이 없습니다.");
				else if (comment == null) return csRet.AddError("메모", GetType().Name, _value.GetType().Name, "형식이 일치하지 않습니다.");

				if (Text != comment.Text) {
					csRet.Add("텍스트", Text, comment.Text, "정답과 일치하지 않습니다.");
				}
				if (TextFrame.AutoSize != comment.TextFrame.AutoSize) {
					csRet.Add("자동 크기", TextFrame.AutoSize, comment.TextFrame.AutoSize, "정답과 일치하지 않습니다.");
				}
				if (IsVisible != comment.IsVisible) {
					csRet.Add("표시 여부", IsVisible, comment.IsVisible, "정답과 일치하지 않습니다.");
				}
				break;
			default:
				throw new CheckErrorException(_op);
			}
			return csRet;
		}

		//
		// 요약:
		//     Gets a Boolean value indicating whether the comment is visible.
		//
		// 반환 값:
		//     true if the comment is visible; otherwise, false.
		public bool IsVisible {
			get {
				// A deserialized answer key has no live comment, so the stored value is read,
				// defaulting to false.
				if (Reference == null) return GetPropertyAsBool("IsVisible", false);
				else return Reference.Visible;
			}
		}
		private Microsoft.Office.Interop.Excel.Comment Reference = null;
	}
}
