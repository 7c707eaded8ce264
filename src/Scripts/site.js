// Page helpers that the server output of PMIS calls.

// Shows or hides a panel and turns its chevron icon.
function TToggle(iconId, panelId) {
    var panel = document.getElementById(panelId), icon = document.getElementById(iconId);
    if (!panel) return;
    var hidden = panel.style.display === 'none';
    panel.style.display = hidden ? '' : 'none';
    if (icon) icon.className = icon.className.replace(hidden ? 'chevron-down' : 'chevron-up', hidden ? 'chevron-up' : 'chevron-down');
}

// Trial balances

// Human resources

// Statements: the "Overlay" chart type of Chart.js 1
// The statement pages load Chart.js 1 after this script: Overlay draws bars or lines, as its datasets' type says.
document.addEventListener('DOMContentLoaded', function () {
    if (window.Chart && Chart.types) Chart.prototype.Overlay = function (data, options) {
        return this[data.datasets[0].type == 'bar' ? 'Bar' : 'Line'](data, options);
    };
});
// Their chart options format figures with (value).format().
Number.prototype.format = function () { return this.toLocaleString(); };

// WBS

// Equipment

// Project progress

// Virtual tours
